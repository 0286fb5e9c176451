/*
 * Drives the player ball. The stage starts paused until a drag launches it. From then on, every
 * physics step sums inverse-square pushes and pulls from the tagged charges and the goal, takes
 * off the shared field and applies the result. Collisions then decide clear, life loss or restart:
 * clear() hands the stage advance to the LevelLoader object, and gameover() reloads the current
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class C_MainCircle : MonoBehaviour
{
    Vector2 force;
    Vector2 nowpos;
    Vector2 sourceForce;
    Vector2 field;
    Vector2 launch;
    Rigidbody2D rigid2D;
    int i;
    C_num num;
    int thisnum;
    public int life;
    private string nowScene;
    private int nextScene;
    private bool started = false;
    private bool cleared = false;
    private float totalTime = 0f;
    private float firstTapTime = -100f;

    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;
        nowScene = SceneManager.GetActiveScene().name;
        nextScene = int.Parse(nowScene.Substring(5)) +1;
        rigid2D = GetComponent<Rigidbody2D>();
        force = new Vector2(0,0);
        rigid2D.AddForce(new Vector2(0,0));
        // thisnum is read once, so a later change to this object's num is not seen.
        thisnum = GetComponent<C_num>().num;
        GetComponent<C_num>().destroyed =false;
        // The field from C_field is divided by 1000, so a field of (4,0) becomes (0.004,0).
        field = GameObject.Find("field").GetComponent<C_field>().field/1000f;
        // Time stands still until starter sees the release, so no body moves before the launch.
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Launch is a one-time impulse of half the pixel drag, against it as the arrow shows: dragging
    /// 200 pixels right pushes with force (-100,0).
    /// </summary>
    void starter()
    {
        if(Input.GetMouseButtonDown(0)){
            launch = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
        }
        else if(Input.GetMouseButtonUp(0)){
            Time.timeScale = 1f;
            launch = launch - new Vector2(Input.mousePosition.x,Input.mousePosition.y);
            launch = launch*0.5f;
            rigid2D.AddForce(launch);
            started = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Re-read every frame because the field button can change it at any time.
        field = GameObject.Find("field").GetComponent<C_field>().field/1000f;
        if(!started){
            starter();
        }
        else{
            // Double-tap restart: two presses under 0.5 seconds apart reload the stage. Mouse-down
            // events are per frame, so they are read here, once a frame, from the launch on.
            totalTime += Time.deltaTime;
            if(Input.GetMouseButtonDown(0)){
                // firstTapTime starts at -100, so the first tap after launch never counts as a
                // double tap.
                if(totalTime - firstTapTime < 0.5f){
                    gameover();
                }
                firstTapTime = totalTime;
            }
        }
        Debug.Log(cleared);
    }

    void FixedUpdate() 
    {
        // Looked up every step so that charges spawned or destroyed by merges are counted.
        GameObject[] minus_gos = GameObject.FindGameObjectsWithTag("MINUS");
        GameObject[] plus_gos = GameObject.FindGameObjectsWithTag("PLUS");
        GameObject goal = GameObject.FindGameObjectWithTag("GOAL");

        nowpos = transform.position;
        force = new Vector2(0,0);

        for(i=0;i<minus_gos.Length;i++){
            sourceForce = new Vector2(minus_gos[i].transform.position.x, minus_gos[i].transform.position.y) - nowpos;
            // Sources within about 0.03 units, including one at the ball's own position, are
            // skipped to avoid dividing by a near-zero distance.
            if(sourceForce.sqrMagnitude > 0.001f){
                num = minus_gos[i].GetComponent<C_num>();
                // Strength is num times thisnum over distance squared: a source of 2 at distance
                // 2, with thisnum 1, gives 0.5 pointing toward it.
                sourceForce = num.num*thisnum * sourceForce.normalized/sourceForce.sqrMagnitude;
                // Subtracting pushes a positive-num ball away from MINUS sources, while PLUS
                // sources and the goal are added and draw it in.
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
        force = force - field;
        // The tenfold scale applies to the whole sum, field included.
        force = 10f*force;

        rigid2D.AddForce(force);
    }

    /// <summary>
    /// Goal clears, OBJECT costs one life, and touching anything else ends the run at once; once
    /// cleared, no touch ends it.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "GOAL"){
            clear();
        }
        else if(collision.gameObject.tag == "OBJECT"){
            // Each OBJECT hit costs one life, and the run ends only when lives run out before a
            // clear.
            life--;
            if(life <= 0 && !cleared){
                gameover();
            }
        }
        else if(!cleared){
            gameover();
        }
    }

    void clear()
    {
        // Needs objects named "LevelLoader" and "clear" in the scene.
        GameObject.Find("LevelLoader").GetComponent<C_LevelLoader>().cleared = true;
        cleared = true;
        GameObject.Find("clear").GetComponent<UnityEngine.UI.Text>().enabled = true;
    }

    void gameover()
    {
        string sceneName = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(sceneName);
        // Time.timeScale is global, so the reloaded stage also begins paused, as Start sets it.
        Time.timeScale = 0f;
        Debug.Log("gameover");
    }
}
