using UnityEngine;

//通常時の点ように記録された数字を表示するオブジェクトの動き
public class C_tensu01 : MonoBehaviour
{
    Vector4 color;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale += new Vector3(0.01f, 0.01f, 0);

        color = GetComponent<SpriteRenderer>().color;
        // Alpha drops 0.03 per frame, so a label starting at 1 is invisible after about 34 frames.
        color += new Vector4(0, 0, 0, -0.03f);//文字を消していく

        GetComponent<SpriteRenderer>().color = color;

    }
}
