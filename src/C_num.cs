using UnityEngine;

/// <summary>
/// Charge data shared by all bodies: magnitude, whether it is static, and a flag against handling
/// one merge twice.
/// </summary>
public class C_num : MonoBehaviour
{
    public int num;
    
    public bool isStatic;
    public bool destroyed;

    

    // Start is called before the first frame update
    void Start()
    {
        // Needs a Rigidbody2D on the same object; static bodies are never merged by C_plus.
        if(GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Static){
            isStatic = true;
        }
        else{
            isStatic = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
