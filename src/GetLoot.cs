using UnityEngine;

/// <summary>
/// Only holds the hasLoot flag; Start and Update do nothing.
/// </summary>
public class GetLoot : MonoBehaviour
{
    public bool hasLoot;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
