/*
 * Button handler that spawns the assigned prefab on press and drags it along whole-unit grid
 * points under the pointer until the mouse button is released.
 */
using UnityEngine;

public class C_minusb : MonoBehaviour
{
    public GameObject plus;

    private bool isactive;
    private GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void OnClick(){
        isactive = false;
    }
    public void ButtonDown(){
        isactive = true;
        Debug.Log("down");

        // Each press spawns a new object, and earlier ones stay where they were dropped.
        obj = Instantiate(plus, transform.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonUp(0)){
            isactive = false;
            Debug.Log("up");
        }
        if(isactive){
            obj.transform.position = new Vector3 (Mathf.Round(C_Inputs.mousepos.x),Mathf.Round(C_Inputs.mousepos.y),0);
        }
    }
}
