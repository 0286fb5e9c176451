using UnityEngine;

//点火した状態の点に記録された数字を表示するオブジェクトの動き
public class C_tensu02 : MonoBehaviour
{
    Vector4 color;//一時保存用
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale *=0.95f;

        color = GetComponent<SpriteRenderer>().color;
        // Alpha rises 0.03 per frame while the scale shrinks 5% per frame.
        color += new Vector4(0, 0, 0, 0.03f);//文字を濃くしていく

        GetComponent<SpriteRenderer>().color = color;//描画に記録

    }
}
