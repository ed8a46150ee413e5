using UnityEngine;

public class WeaponAttack : MonoBehaviour
{
    //Damage variables
    public int lightDamage;
    public int heavyDamage;
    public float lastAtk;
    public float comboDur;
    public bool isHeavy;

    //Start is called before the first frame update
    void Start()
    {
        heavyDamage = 15;
        lightDamage = 10;
    }


    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.C))
        {
            // A press inside the window plays SpearHit and turns on heavy mode without moving the
            // window. With comboDur 0.5 and a first press at 3.0 s, any press until 3.5 s is
            // heavy.
            if(Time.timeSinceLevelLoad <= lastAtk)
            {
                GetComponent<Animation>().Play("SpearHit");
                isHeavy = true;
            }
            else
            {
                lastAtk = Time.timeSinceLevelLoad + comboDur;
                isHeavy = false;
            }
        }

        
    }

    void OnCollisionEnter(Collision other)
    {
        //Check if it's an enemy
        if(other.gameObject.tag == "Enemy")
        {
            // Uses whichever mode the last C press set: 15 for heavy, 10 for light.
            other.gameObject.GetComponent<EnemyAI>().doDamage(isHeavy? heavyDamage: lightDamage);
        }
    }
}
