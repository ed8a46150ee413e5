/*
 * Makes an enemy chase the player while the player is inside its trigger, take damage through
 * doDamage and destroy itself once HP reaches zero, first spawning OriginalLoot when Boss is set.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    //Game object Variables
    private GameObject Player;
    public int HP = 100; 
    public bool Agro;
    public int Speed;
    public bool Boss;
    public GameObject OriginalLoot;

    // Update is called once per frame
    void Update()
    {
        if(Agro == true)
        {
            if(Player == null)
            {
                // The player is looked up once, on the first aggro frame, and then cached.
                Player = GameObject.FindGameObjectWithTag("Player");
            }
            transform.LookAt(Player.transform.position);
            transform.Translate(Vector3.forward * Speed * Time.deltaTime);

        }
    }

    public void doDamage(int Damage){
        HP -= Damage;
        // For example, 100 HP hit seven times for 15 reaches -5 and dies.
        if(HP <= 0){
            Die();
        }
    }
    
    void Die()
    {
        //Kill bird
        if(Boss == true)
        {
            // The loot spawns at the enemy's position and rotation before the enemy is destroyed.
            Instantiate(OriginalLoot, transform.position,transform.rotation);
            Destroy(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }

    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Agro = true;
        }
    }


    void OnTriggerExit(Collider other)
    {
        if(other.tag == "Player")
        {
            Agro = false;
        }
    }
}
