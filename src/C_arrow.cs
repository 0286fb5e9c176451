/*
 * Points an arrow along the force a unit positive charge would feel here, recomputed every frame.
 * The sum is the same inverse-square one the physics scripts use, with C_plus's signs and no
 * tenfold scale.
 */
using UnityEngine;

public class C_arrow : MonoBehaviour
{
    Vector2 force;
    Vector2 nowpos;
    Vector2 sourceForce;
    Vector2 field;
    int i;
    int thisnum;
    C_num num;

    // Start is called before the first frame update
    void Start()
    {
        // A unit charge, so the arrow shows force per unit of num.
        thisnum = 1;
    }

    // Update is called once per frame
    void Update()
    {
        GameObject[] minus_gos = GameObject.FindGameObjectsWithTag("MINUS");
        GameObject[] plus_gos = GameObject.FindGameObjectsWithTag("PLUS");
        GameObject goal = GameObject.FindGameObjectWithTag("GOAL");
        field = GameObject.Find("field").GetComponent<C_field>().field/1000f;
        nowpos = transform.position;
        force = new Vector2(0,0);

        for(i=0;i<minus_gos.Length;i++){
            sourceForce = new Vector2(minus_gos[i].transform.position.x, minus_gos[i].transform.position.y) - nowpos;
            if(sourceForce.sqrMagnitude > 0.001f){
                num = minus_gos[i].GetComponent<C_num>();
                sourceForce = num.num*thisnum * sourceForce.normalized/sourceForce.sqrMagnitude;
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
        // Adding the field matches C_plus, the opposite of C_minus and the player ball.
        force = force + field;

        float angle = Mathf.Atan2(force.y, force.x) * 180f / Mathf.PI;
        // The arrow turns to the force direction in degrees.
        transform.rotation = Quaternion.Euler(0f, 0f, angle);

        // Length follows a logistic curve shifted down by 0.5: zero force gives 0, a force of 0.01
        // gives about 0.23, and large forces approach 0.5.
        transform.localScale = new Vector3( 1f /(1f + Mathf.Exp(force.magnitude*-100f))-0.5f , 0.3f, 1f);
    }

    void FixedUpdate() 
    {
        
    }
}
