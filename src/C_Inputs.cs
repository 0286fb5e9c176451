using UnityEngine;

/// <summary>
/// Publishes the cursor in world space each frame through a static that other scripts read.
/// </summary>
public class C_Inputs : MonoBehaviour
{
    Vector3 position;
    public static Vector3 mousepos;
    // Start is called before the first frame update
    
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        position = Input.mousePosition;
        // Screen point needs a depth; 10 is the distance in front of the main camera used for the
        // conversion.
        position.z = 10f;
        mousepos = Camera.main.ScreenToWorldPoint(position);
    }
}
