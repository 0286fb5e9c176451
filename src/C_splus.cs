using UnityEngine;

//プラスが点火状態になるときの動作
public class C_splus : MonoBehaviour
{
    public static int num;
    Sprite nutral;//通常時のプラスの画像を一時登録する用の変数
    Sprite plus;//点火状態のプラスの画像を一時登録する用の変数
    public GameObject sminus;//生成するセットするマイナス用のゲームオブジェクト
    GameObject obj;//生成したマイナスを格納するための変数
    public GameObject hamon;//生成する波紋のゲームオブジェクト
    int litCount=0;//点火状態に何回なったか計算する変数
    int frameCount = 0;//波紋生成のために時間を計測する変数
    int pendingNum=0;//複数のマイナスの計算用の一時保存変数
    bool destroy = false;//次のフレームでプラスを削除するかのフラグ

    void Start()
    {
        nutral=Resources.Load<Sprite>("snutral");//"Resources"フォルダの"snutral"を参照

        plus = Resources.Load<Sprite>("splus");//"Resources"フォルダの"splus"を参照
    }

    // Update is called once per frame
    void Update()
    {
        // Runs one frame after the collision that set destroy, so the spawned minus has finished
        // Start before its number is written. Each extra minus touched in that frame adds to
        // pendingNum first.
        if (destroy)
        {
            obj.GetComponent<C_num>().num = pendingNum;//セット用マイナスにプラスの記録していると数字を保存する
            Debug.Log(obj.GetComponent<C_num>().num);
            Destroy(gameObject);//プラスを削除する
        }
        else if (frameCount % 60 == 0)//60フレームごとに波紋を生成する
        {
            if (hamon != null) Instantiate(hamon, transform.position, Quaternion.identity);//波紋が設定されていれば生成する
        }
        frameCount++;
    }
    void OnCollisionEnter2D(Collision2D collision)//点火状態のプラスが触れたらどのオブジェクトか識別するための関数
    {
        if (GetComponent<C_num>().num == 0)//プラスの記録数字が0の時
        {
            // When litCount is 0 this is the first minus reached while unlit. It spawns the
            // replacement minus, and the destroy check stops a second spawn.
            if (collision.gameObject.tag == "MINUS" && litCount == 0 && destroy == false)//触れたオブジェクトがマイナスでかつ点火が一度もされていなかったら
            {
                obj = Instantiate(sminus, transform.position, Quaternion.identity);//通常時マイナスを生成する
                pendingNum = collision.gameObject.GetComponent<C_num>().num;//触れたマイナスの数字を一時保存する
                Destroy(collision.gameObject);//触れたマイナスを削除する
                destroy = true;//次のフレームで生成したマイナスに触れたマイナスの記録データを格納し、プラスを削除する
                litCount++;//点火されたため
            }
            else if (collision.gameObject.tag == "MINUS" && litCount != 0)//触れたオブジェクトがマイナスで点火が一度でもしていたら
            {
                pendingNum += collision.gameObject.GetComponent<C_num>().num;//一時保存数字と触れた数字を足す
                Destroy(collision.gameObject);//触れたマイナスを削除する
                destroy = true;//次のフレームで生成したマイナスに触れたマイナスの記録データを格納し、プラスを削除する
            }
            else if (collision.gameObject.tag == "PLUS")//触れたオブジェクトがプラスでだったら
            {
                // Lighting by another plus copies that plus's number and resets pendingNum and
                // litCount. With num 0 this is how the plus first gets a charge.
                GetComponent<C_num>().num = collision.gameObject.GetComponent<C_num>().num;//記録された数字を格納する
                GetComponent<SpriteRenderer>().sprite = plus;//点火された用の画像へ置き換える
                Destroy(collision.gameObject);//触れたプラスを削除する
                pendingNum = 0;
                litCount = 0;
            }
        }
        else//プラスの記録数字が0以外だったら
        {
            if (collision.gameObject.tag == "MINUS")//触れたオブジェクトがマイナスだったら
            {
                // The three branches cover the sign of plus minus the touched minus. Equal numbers
                // cancel both, and a larger plus keeps the difference, e.g. 5 against 3 leaves 2.
                if (GetComponent<C_num>().num - collision.gameObject.GetComponent<C_num>().num == 0)//プラスの記録数字とマイナスの記録数字がイコールだったら
                {
                    GetComponent<C_num>().num = 0;//プラスの記録数字を0にしたうえで
                    GetComponent<SpriteRenderer>().sprite = nutral;//非点火状態のプラスにする
                    Destroy(collision.gameObject);//触れたマイナスを削除
                }
                else if (GetComponent<C_num>().num - collision.gameObject.GetComponent<C_num>().num > 0)//プラスの記録数字がマイナスの記録数字より大きかったら
                {
                    GetComponent<C_num>().num = GetComponent<C_num>().num - collision.gameObject.GetComponent<C_num>().num;//プラスの記録数字からマイナスの記録数字を引く
                    Destroy(collision.gameObject);//触れたマイナスを削除
                }
                else if (GetComponent<C_num>().num - collision.gameObject.GetComponent<C_num>().num < 0)//プラスの記録数字がマイナスの記録数字より小さいかったら
                {
                    obj = Instantiate(sminus, transform.position, Quaternion.identity);//セット用マイナスを生成
                    // The minus is larger, so the leftover goes to the new minus, e.g. 3 against 5
                    // gives pendingNum 2.
                    pendingNum = collision.gameObject.GetComponent<C_num>().num - GetComponent<C_num>().num;//生成したオブジェクト用に計算結果を一時保存
                    GetComponent<C_num>().num =0;//プラスの記録数字を０にする
                    Destroy(collision.gameObject);//マイナスを削除
                    destroy = true;//次のフレームで生成したマイナスに触れたマイナスの記録データを格納し、プラスを削除する
                    litCount++;//点火されたため
                    Debug.Log(litCount);
                }
            }
        }    
    }
}
