using UnityEngine;

/// <summary>
/// Empty component that adds no behaviour to its object.
/// </summary>
public class WobbleWalk : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
    }
}
