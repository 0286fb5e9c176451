/*
 * Handles a fixed negative that absorbs positives. It emits a hamon object every 60 frames and
 * loses charge to each PLUS it touches, switching to the neutral sprite at zero. When a positive
 * outweighs it, it spawns splus in its place and hands over the surplus num on the next frame
 * before destroying itself.
 */
using UnityEngine;

public class C_sminus : MonoBehaviour
{
    public static int num;
    public GameObject splus;
    public GameObject hamon;

    private Sprite nutral;
    private Sprite minus;
    private int litCount = 0;
    private int frameCount = 0;
    private int pendingNum = 0;
    private bool destroy = false;
    private GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
        // Sprites are loaded from Resources by name for the neutral and charged looks.
        nutral = Resources.Load<Sprite>("snutral");
        minus = Resources.Load<Sprite>("sminus");
    }


    // Update is called once per frame
    void Update()
    {
        // The hand-over waits for Update so that every positive hitting in the same step adds to
        // pendingNum first.
        if(destroy == true){
            obj.GetComponent<C_num>().num = pendingNum;
            Debug.Log(obj.GetComponent<C_num>().num);
            Destroy(gameObject);
        }
        else if(frameCount%60==0){
            Instantiate(hamon, transform.position,Quaternion.identity);
        }
        frameCount++;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(GetComponent<C_num>().num == 0){
            // The first positive to hit a neutral spawns splus and passes on its whole num.
            if(collision.gameObject.tag == "PLUS" && litCount == 0 && destroy == false){
                obj = Instantiate(splus,transform.position,Quaternion.identity);
                pendingNum = collision.gameObject.GetComponent<C_num>().num;
                Destroy(collision.gameObject);
                destroy = true;
                litCount++;
            }
            else if(collision.gameObject.tag == "PLUS" && litCount != 0){
                pendingNum = pendingNum + collision.gameObject.GetComponent<C_num>().num;
                Destroy(collision.gameObject);
                destroy = true;
            }
            else if(collision.gameObject.tag == "MINUS"){
                GetComponent<C_num>().num = collision.gameObject.GetComponent<C_num>().num;
                GetComponent<SpriteRenderer>().sprite = minus;
                Destroy(collision.gameObject);
                pendingNum = 0;
                litCount = 0;
            }
        }
        else if(collision.gameObject.tag == "PLUS"){
            // With num 3, a positive of 3 neutralises it, one of 1 leaves 2, and one of 5 turns it
            // into an splus of 2.
            if(GetComponent<C_num>().num - collision.gameObject.GetComponent<C_num>().num == 0){
                GetComponent<C_num>().num = 0;
                GetComponent<SpriteRenderer>().sprite = nutral;
                Destroy(collision.gameObject);
            }
            else if(GetComponent<C_num>().num - collision.gameObject.GetComponent<C_num>().num >0){
                GetComponent<C_num>().num = GetComponent<C_num>().num - collision.gameObject.GetComponent<C_num>().num;
                Destroy(collision.gameObject);
            }
            else if(GetComponent<C_num>().num - collision.gameObject.GetComponent<C_num>().num <0){
                obj = Instantiate(splus,transform.position,Quaternion.identity);
                pendingNum = collision.gameObject.GetComponent<C_num>().num - GetComponent<C_num>().num;
                GetComponent<C_num>().num = 0;
                Destroy(collision.gameObject);
                destroy = true;
                litCount++;
                Debug.Log(litCount);
            }
        }
        
    }
}
