using UnityEngine;

/// <summary>
/// Exits the app when clicked; has no effect in the editor.
/// </summary>
public class C_quit_button : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void onClick(){
        Application.Quit();
    }
}
