using UnityEngine;

/// <summary>
/// Draws the aim arrow while the first drag is held and freezes it after release.
/// </summary>
public class C_MainArrow : MonoBehaviour
{
    Vector2 dragStart;
    Vector2 drag;
    float angle;
    int dragPhase=0;

    // Start is called before the first frame update
    void Start()
    {
        transform.localScale = new Vector3(0f,0f,0f);
    }

    // Update is called once per frame
    void Update()
    {
        // dragPhase runs 0 then 1 while dragging then 2, so only the first drag is drawn.
        if(Input.GetMouseButton(0) && dragPhase==0){ //始め
            dragStart = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
            dragPhase++;
        }
        else if(Input.GetMouseButton(0) && dragPhase!=0 && dragPhase!=2){ //動いている
            drag =  new Vector2(Input.mousePosition.x,Input.mousePosition.y) -dragStart;
            // Direction is negated: the arrow points opposite the drag, the way the ball is flung.
            angle = Mathf.Atan2(-drag.y, -drag.x) * 180f / Mathf.PI;
            // Pixels are scaled down: a 100-pixel drag gives length 1 and scale 0.3.
            drag = drag *0.01f;
            transform.localScale = new Vector3(drag.magnitude*0.3f, 1f,1f);
            transform.rotation = Quaternion.Euler(0f, 0f, angle); 
        }
        else if(Input.GetMouseButtonUp(0)){ //終わり
            dragPhase=2;
        } 
    }
}
