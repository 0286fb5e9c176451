using UnityEngine;

/// <summary>
/// Button that sets the field from the drag position while held.
/// </summary>
public class C_fieldb : MonoBehaviour
{
    private bool isactive;
    private GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
        obj = GameObject.Find("field");
    }

    public void OnClick(){
        isactive = false;
    }
    public void ButtonDown(){
        // Stays true until any left-button release, even one off the button.
        isactive = true;
        Debug.Log("down");
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonUp(0)){
            isactive = false;
            Debug.Log("up");
        }
        if(isactive){
            // Cursor world coordinates are rounded then doubled, so each component is an even
            // integer: mouse (1.4,-2.6) gives (2,-6).
            obj.GetComponent<C_field>().field = new Vector2(Mathf.Round(C_Inputs.mousepos.x)*2, Mathf.Round(C_Inputs.mousepos.y)*2);
        }
    }
}
