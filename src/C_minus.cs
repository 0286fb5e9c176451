/*
 * Moves a negative charge. Each physics step it sums inverse-square forces from every MINUS and
 * PLUS object and the goal, weights them by its own num and subtracts the shared field. It then
 * applies ten times the total to its Rigidbody2D, with the same signs as the player ball.
 */
using UnityEngine;

public class C_minus : MonoBehaviour
{
    Vector2 force;
    Vector2 nowpos;
    Vector2 sourceForce;
    Vector2 field;
    Rigidbody2D rigid2D;
    int i;
    C_num num;
    int thisnum;

    // Start is called before the first frame update
    void Start()
    {
        rigid2D = GetComponent<Rigidbody2D>();
        force = new Vector2(0,0);
        rigid2D.AddForce(new Vector2(0,0));
        // thisnum is read once, so later changes to this object's num are not seen.
        thisnum = GetComponent<C_num>().num;
        GetComponent<C_num>().destroyed =false;
        // Dividing by 1000 brings the field to the scale of the charge forces.
        field = GameObject.Find("field").GetComponent<C_field>().field/1000f;
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame because the field button can change it at any time.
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
            // Skips any source within about 0.03 units, including this object itself, to avoid
            // dividing by a near-zero distance.
            if(sourceForce.sqrMagnitude > 0.001f){
                num = minus_gos[i].GetComponent<C_num>();
                sourceForce = num.num*thisnum * sourceForce.normalized/sourceForce.sqrMagnitude;
                // With positive nums, other negatives push away, while positives and the goal pull
                // closer.
                force = force - sourceForce;
            }
        }
        for(i=0;i<plus_gos.Length;i++){
            sourceForce = new Vector2(plus_gos[i].transform.position.x, plus_gos[i].transform.position.y) - nowpos;
            if(sourceForce.sqrMagnitude > 0.001f){
                num = plus_gos[i].GetComponent<C_num>();
                sourceForce = num.num*thisnum * sourceForce.normalized/sourceForce.sqrMagnitude;
                force = force + sourceForce;
            }
        }
        sourceForce = new Vector2(goal.transform.position.x, goal.transform.position.y) - nowpos;
        if(sourceForce.sqrMagnitude > 0.001f){
            num = goal.GetComponent<C_num>();
            sourceForce = num.num*thisnum * sourceForce.normalized/sourceForce.sqrMagnitude;
            force = force + sourceForce;
        }
        // The field pushes negatives against its vector, whereas C_plus adds it.
        force = force - field;
        force = 10f*force;

        rigid2D.AddForce(force);
    }
}
