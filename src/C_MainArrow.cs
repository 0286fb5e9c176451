using UnityEngine;

/// <summary>
/// Draws the aim arrow while the first drag is held and freezes it after release.
/// </summary>
public class C_MainArrow : MonoBehaviour
{
    Vector2 velocity;
    Vector2 vector;
    float hoge;
    int n=0;

    // Start is called before the first frame update
    void Start()
    {
        transform.localScale = new Vector3(0f,0f,0f);
    }

    // Update is called once per frame
    void Update()
    {
        // n runs 0 then 1 while dragging then 2, so only the first drag is drawn.
        if(Input.GetMouseButton(0) && n==0){ //始め
            velocity = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
            n++;
        }
        else if(Input.GetMouseButton(0) && n!=0 && n!=2){ //動いている
            vector =  new Vector2(Input.mousePosition.x,Input.mousePosition.y) -velocity;
            // Direction is negated: the arrow points opposite the drag, the way the ball is flung.
            hoge = Mathf.Atan2((float)(-1f*vector.y),(float)(-1f*vector.x) ) * 180f / Mathf.PI;
            // Pixels are scaled down: a 100-pixel drag gives length 1 and scale 0.3.
            vector = vector *0.01f;
            transform.localScale = new Vector3(vector.magnitude*0.3f, 1f,1f);
            transform.rotation = Quaternion.Euler(0f, 0f, hoge); 
        }
        else if(Input.GetMouseButtonUp(0)){ //終わり
            n=2;
        } 
    }
}
