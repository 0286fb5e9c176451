using UnityEngine;

/// <summary>
/// Shows the ball's remaining life as two digits, so 5 shows as "05".
/// </summary>
public class C_LifeDisplay : MonoBehaviour
{
    GameObject main;
    int life;
    // Start is called before the first frame update
    void Start()
    {
        main = GameObject.Find("jiki");
        life = main.GetComponent<C_MainCircle>().life;
    }

    // Update is called once per frame
    void Update()
    {
        // Checked because the ball object may be gone; Start has no such check and needs "jiki"
        // present.
        if(main != null){
            life = main.GetComponent<C_MainCircle>().life;
            gameObject.GetComponent<UnityEngine.UI.Text>().text = (life).ToString("00");
        }
    }
}
