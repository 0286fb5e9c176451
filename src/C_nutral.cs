using UnityEngine;

/// <summary>
/// Placeholder behaviour on neutral bodies; it has no logic.
/// </summary>
public class C_nutral : MonoBehaviour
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
