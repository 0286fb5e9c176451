using UnityEngine;

/// <summary>
/// Holds the uniform field vector and shows it as an arrow that is hidden while the field is zero.
/// </summary>
public class C_field : MonoBehaviour
{
    public Vector2 field;
    Vector3 authoredScale;

    // Start is called before the first frame update
    void Start()
    {
        // Keeps the authored scale so it can be restored after the field returns from zero.
        authoredScale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        float angle = Mathf.Atan2(field.y, field.x) * 180f / Mathf.PI;
        // Zero field has no direction, so the arrow is shrunk to nothing instead of pointing along
        // angle 0.
        if(field.sqrMagnitude == 0f){
            transform.localScale = new Vector3(0f,0f,0f);
        }
        else{
            transform.localScale = authoredScale;
        }
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
    }
}
