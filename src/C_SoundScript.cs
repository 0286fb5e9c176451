/*
 * Optionally keeps this object alive across scene changes, then loads the "title" scene on start.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class C_SoundScript : MonoBehaviour
{
    public bool DontDestroyEnabled = true;
    void Start()
    {
        if (DontDestroyEnabled)
        {
            // Without this, loading the title scene below would destroy this object.
            DontDestroyOnLoad(this);
        }
        SceneManager.LoadScene("title");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
