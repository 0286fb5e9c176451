using UnityEngine;

//点火した状態の点に記録された数字を表示するオブジェクトの動き
public class C_tensu02 : MonoBehaviour
{
    Vector4 kari;//一時保存用
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale *=0.95f;

        kari = GetComponent<SpriteRenderer>().color;
        // Alpha rises 0.03 per frame while the scale shrinks 5% per frame.
        kari += new Vector4(0, 0, 0, 0.03f);//文字を濃くしていく

        GetComponent<SpriteRenderer>().color = kari;//描画に記録

    }
}
