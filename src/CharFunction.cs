using UnityEngine;

public class CharFunction : MonoBehaviour
{
    //Char Variables
    public int maxHP;
    public int maxEnergy;
    public int skulls;
    public int damage;
    public int lootCount;

    //Bool Variables
    public bool noHP;
    public bool noEnergy;
    public bool defending;

    //Game Object Variables
    public GameObject toDestroy;
    //our character

    //Prefab Variables
    public GameObject prefabPlayer;
    //our character prefab

    // Start is called before the first frame update
    void Start()
    {
        // maxHP holds current health rather than a cap, because every hit subtracts from it
        // directly.
        maxHP = 120;
        maxEnergy = 150;

        noEnergy = false;
        noHP = false;
        defending = false;

        toDestroy = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (noHP == true)
        {
            CharDeath();
        }
    }

    /// <summary>
    /// Removes the tracked player and keeps the new instance so the next death removes it. Health is
    /// restored for the new player, and noHP is cleared so Update does not repeat this.
    /// </summary>
    void CharDeath()
    {
       //Kill player and respawn
        Destroy(toDestroy);
        toDestroy = Instantiate(prefabPlayer);
        maxHP = 120;
        noHP = false;
    }

    /// <summary>
    /// Only flags death here; the next Update calls CharDeath. Defending skips the damage.
    /// </summary>
    public void OnTriggerEnter()
    {
        if(defending == false)
        {
            maxHP -= damage;
            if(maxHP <= 0)
            {
               noHP = true;
            }
        }
    }

    private void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == "Skull"){
            lootCount++;
            Destroy (col.gameObject);
        }
    }
       
    /// <summary>
    /// Unlike the trigger, this ignores defending and runs CharDeath at once.
    /// </summary>
    public void doDamage(int Damage){
        maxHP -= Damage;
        if(maxHP <= 0){
            CharDeath();
        }
    }
        

}
