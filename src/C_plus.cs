/*
 * Moves a positive charge and resolves its collisions with negatives. Each physics step it applies
 * ten times the summed inverse-square forces plus the field, with signs opposite to C_minus. When
 * it hits a non-static MINUS, both bodies are replaced by one at their midpoint carrying the
 * difference in num. The destroyed flags keep either body out of a second merge before Destroy
 * takes effect at the end of the frame.
 */
using UnityEngine;

public class C_plus : MonoBehaviour
{
    Vector2 force;
    Vector2 nowpos;
    Vector2 sourceForce;
    Vector2 field;
    Rigidbody2D rigid2D;
    int i;
    C_num num;
    int thisnum;
    GameObject obj;
    public GameObject sminus;
    public GameObject plus;
    public GameObject nutral;

    // Start is called before the first frame update
    void Start()
    {
        rigid2D = GetComponent<Rigidbody2D>();
        force = new Vector2(0,0);
        rigid2D.AddForce(new Vector2(0,0));
        Application.targetFrameRate = 60;
        // thisnum is read once, so a later num change is not seen in the force.
        thisnum = GetComponent<C_num>().num;
        GetComponent<C_num>().destroyed =false;
    }

    // Update is called once per frame
    void Update()
    {
        // The field divided by 1000 brings it to the scale of the charge forces.
        field = GameObject.Find("field").GetComponent<C_field>().field/1000f;
    }

    void FixedUpdate() 
    {
         
          
        GameObject[] minus_gos = GameObject.FindGameObjectsWithTag("MINUS");
        GameObject[] plus_gos = GameObject.FindGameObjectsWithTag("PLUS");
        GameObject goal = GameObject.FindGameObjectWithTag("GOAL");

        nowpos = transform.position;
        force = new Vector2(0,0);

    

        for(i=0;i<minus_gos.Length;i++){
            sourceForce = new Vector2(minus_gos[i].transform.position.x, minus_gos[i].transform.position.y) - nowpos;
            // Skips sources within about 0.03 units, including this object itself, to avoid
            // dividing by a near-zero distance.
            if(sourceForce.sqrMagnitude > 0.001f){
                num = minus_gos[i].GetComponent<C_num>();
                sourceForce = num.num*thisnum * sourceForce.normalized/sourceForce.sqrMagnitude;
                // Negatives are added and positives and the goal subtracted, so a positive is
                // drawn to negatives and pushed from positives and the goal.
                force = force + sourceForce;
            }
        }
        for(i=0;i<plus_gos.Length;i++){
            sourceForce = new Vector2(plus_gos[i].transform.position.x, plus_gos[i].transform.position.y) - nowpos;
            if(sourceForce.sqrMagnitude > 0.001f){
                num = plus_gos[i].GetComponent<C_num>();
                sourceForce = num.num*thisnum * sourceForce.normalized/sourceForce.sqrMagnitude;
                force = force - sourceForce;
            }
        }
        sourceForce = new Vector2(goal.transform.position.x, goal.transform.position.y) - nowpos;
        if(sourceForce.sqrMagnitude > 0.001f){
            num = goal.GetComponent<C_num>();
            sourceForce = num.num*thisnum * sourceForce.normalized/sourceForce.sqrMagnitude;
            force = force - sourceForce;
        }
        force = force + field;
        force = 10f*force;

        rigid2D.AddForce(force);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Both velocities are captured before anything is destroyed, so the merged body gets their
        // mean.
        Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
        // The other object must carry a Rigidbody2D here, whatever its tag.
        Vector2 col_velocity =  collision.gameObject.GetComponent<Rigidbody2D>().velocity;

        if(collision.gameObject.tag == "OBJECT"){
            //何もしない
        }
        else if(collision.gameObject.GetComponent<C_num>().destroyed == false && collision.gameObject.tag == "MINUS" && GetComponent<C_num>().destroyed == false && collision.gameObject.GetComponent<C_num>().isStatic == false){
            // Both are marked at once so neither joins another merge this frame, and static
            // negatives never merge.
            collision.gameObject.GetComponent<C_num>().destroyed = true;
            GetComponent<C_num>().destroyed =true;
            // For a MINUS of 5 and this positive of 3, an sminus of 2 appears at the midpoint.
            if(collision.gameObject.GetComponent<C_num>().num > GetComponent<C_num>().num){
                obj = Instantiate(sminus,(transform.position+collision.transform.position)/2,Quaternion.identity);
                obj.GetComponent<Rigidbody2D>().velocity = (velocity+col_velocity)/2;
                obj.GetComponent<C_num>().num = collision.gameObject.GetComponent<C_num>().num - GetComponent<C_num>().num;
                Destroy(collision.gameObject);
                Destroy(gameObject);
                Debug.Log("test1");
            }
            else if(collision.gameObject.GetComponent<C_num>().num < GetComponent<C_num>().num){
                // For a positive of 5 and a MINUS of 3, a new plus of 2 replaces them.
                obj = Instantiate(plus,(transform.position+collision.transform.position)/2,Quaternion.identity);
                obj.GetComponent<Rigidbody2D>().velocity = (velocity+col_velocity)/2f;
                obj.GetComponent<C_num>().num = GetComponent<C_num>().num - collision.gameObject.GetComponent<C_num>().num;
                Destroy(collision.gameObject);
                Destroy(gameObject);
                Debug.Log("test2");
            }
            else if(collision.gameObject.GetComponent<C_num>().num == GetComponent<C_num>().num){
                // Equal nums cancel into a neutral body with no num set.
                obj = Instantiate(nutral,(transform.position+collision.transform.position)/2,Quaternion.identity);
                obj.GetComponent<Rigidbody2D>().velocity = (velocity+col_velocity)/2;
                Destroy(collision.gameObject);
                Destroy(gameObject);
                Debug.Log("test3");
            }
        }
    }
}
