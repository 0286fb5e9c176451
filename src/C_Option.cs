using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Confirm and cancel actions of the reset-progress screen.
/// </summary>
public class C_Option : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OK(){
        // Resets progress to 0 so only the first stage is unlocked; not followed by Save.
        PlayerPrefs.SetInt("Data",0);
        SceneManager.LoadScene("title");
    }

    public void NO(){
        SceneManager.LoadScene("title");
    }
}
