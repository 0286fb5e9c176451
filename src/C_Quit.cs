using UnityEngine;

/// <summary>
/// Placeholder component; its methods are empty.
/// </summary>
public class C_Quit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
