using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene named in MoveTo when its UI button is clicked.
/// </summary>
public class C_LevelMove : MonoBehaviour
{
    public string MoveTo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void onClick(){
        SceneManager.LoadScene(MoveTo);
    }
}
