/*
 * Damages the player on collision through the CharFunction on the object tagged MainCamera.
 */
using UnityEngine;

public class EnemyDamage : MonoBehaviour
{
    public int damage;
    public float coolDown;

    void OnCollisionEnter(Collision other)
    {
        Debug.Log(other.gameObject.tag);
        if (other.gameObject.tag == "Player")
        {
            //We hit the player
            if (Time.time > coolDown)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CharFunction>().doDamage(damage);
                Debug.Log("Entered Enemy trigger");
                // coolDown is the earliest next hit, so a hit at 3 s blocks until after 5 s.
                coolDown = Time.time + 2;
            }
        }
    }
}
