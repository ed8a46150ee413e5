using UnityEngine;

/// <summary>
/// Moves along world axes from the keyboard, with one jump allowed until the player lands on
/// Ground.
/// </summary>
public class CharMove : MonoBehaviour
{
    public int moveSpeed = 5;       //How fast our player moves
    public int jumpForce = 5000;    //How high our player jumps

    public bool isFloating;  //Checks if the player is on the ground

    //Character Heading
    private enum Direction      {Forward, Back, Left, Right};
    /// <summary>
    /// Cached so eulerAngles is rewritten only when the heading changes. The Direction values just
    /// record which key last turned the player.
    /// </summary>
    private Direction nowFacing;

    //Y rots
    public int wRot, aRot, sRot, dRot; 

    // Start is called before the first frame update
    void Start()
    {
        // 270 is the heading that W uses.
        transform.eulerAngles = new Vector3(0, 270, 0);
        nowFacing = Direction.Right;
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        Rigidbody rb = gameObject.GetComponent<Rigidbody>();
            //Move player accourding to key pressed
        //Move player forward
        if (Input.GetKey(KeyCode.A))
        {
            if (nowFacing != Direction.Forward)
            {
                nowFacing = Direction.Forward;
                transform.eulerAngles = new Vector3(0,180,0);
            }
            
            // World-space steps ignore the current rotation, so two held keys add both moves.
            // Inside FixedUpdate, deltaTime is the fixed step: speed 5 at 0.02 s moves 0.1 units.
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime, Space.World);
        }
        //Move player back
        if (Input.GetKey(KeyCode.D))
        {
            if (nowFacing != Direction.Back)
            {
                nowFacing = Direction.Back;
                transform.eulerAngles = new Vector3(0,0,0);
            }
            transform.Translate(-Vector3.forward * moveSpeed * Time.deltaTime, Space.World);
        }
        //Move player left
        if (Input.GetKey(KeyCode.S))
        {
            if (nowFacing != Direction.Left)
            {
                nowFacing = Direction.Left;
                transform.eulerAngles = new Vector3(0, 90, 0);
            }
            transform.Translate(-Vector3.right * moveSpeed * Time.deltaTime, Space.World);
        }
        //Move player right
        if (Input.GetKey(KeyCode.W))
        {
            if (nowFacing != Direction.Right)
            { 
                nowFacing = Direction.Right;
                transform.eulerAngles = new Vector3(0, 270, 0);
            }
            transform.Translate(Vector3.right * moveSpeed * Time.deltaTime, Space.World);
        }
        //Move player up
        if (Input.GetKey(KeyCode.Space) && isFloating == false)
        {
            // One push per jump, since isFloating stays true until a collision with a
            // Ground-tagged object.
            rb.AddForce(Vector3.up * jumpForce);
            isFloating = true;
        }

    }

    //Ground check
    void OnCollisionEnter(Collision other)
    {
        //Set isFloating to false when on the ground
        if (other.gameObject.tag == "Ground")
        {
            // Other surfaces leave the jump locked.
            isFloating = false;
        }
    }

}
