using UnityEngine;

public class CamFollow : MonoBehaviour
{
    //Value variables
    public int yDist = 5;
    public int xDist = -5;
    public int downRot = 30;
    public int yRot = 90;
    
    
    //Game Object Variables
    public GameObject player;
    //our player
    public Transform target;
    //player's postion

    //Start is called before the first frame update
    void Start()
    {
        //Camera will keep player in view
        player = GameObject.FindGameObjectWithTag("Player");
        target = player.transform;

        // Both turns are in world space: tilt down first, then swing about Y. Swapping the order
        // gives a different final angle.
        transform.Rotate(new Vector3(downRot, 0, 0), Space.World);
        transform.Rotate(new Vector3(0, yRot, 0), Space.World);
    }

    // Update is called once per frame
    void Update()
    {
        // A destroyed player compares equal to null, so the respawned player is found again by its
        // tag.
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
            target = player.transform;
        }

        //Camera keeps a fixed offset from the player
        transform.position = new Vector3(target.position.x + xDist, target.position.y + yDist, target.position.z);
    }
}
