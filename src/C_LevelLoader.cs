/*
 * Once another script sets cleared, stores the stage number in PlayerPrefs under "Data" if it
 * beats the saved value, then after a short delay loads the next stage or, past the last one, the
 * title.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class C_LevelLoader : MonoBehaviour
{
    private string nowScene;
    private int nextScene;
    private int framesSinceClear;
    public bool cleared = false;

    // Start is called before the first frame update
    void Start()
    {
        nowScene = SceneManager.GetActiveScene().name;
        // Characters after the fifth are parsed as the stage number, so "stage7" gives 7 and
        // nextScene 8.
        nextScene = int.Parse(nowScene.Substring(5)) +1;
    }

    // Update is called once per frame
    void Update()
    {
        if(cleared){
            Debug.Log("hogehogehoge");
            framesSinceClear++;
            // The save runs only on the first cleared frame.
            if(framesSinceClear == 1){
                if(PlayerPrefs.GetInt("Data")<nextScene-1){
                    PlayerPrefs.SetInt("Data", (nextScene-1));
                    PlayerPrefs.Save();
                }
            }
            // Loading waits until the 31st cleared frame.
            if(framesSinceClear>30){

                Debug.Log("hogehogehoge");

                // Stage 16 is the last, so clearing it returns to the title.
                if(nextScene>16){
                    SceneManager.LoadScene("title");
                }
                else{
                    SceneManager.LoadScene("stage"+nextScene);
                }
            
            }
        }
    }
}
