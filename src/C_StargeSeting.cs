using UnityEngine;

//クリア状況に応じてドアを残すか破壊するか決める
public class C_StargeSeting : MonoBehaviour
{
    public int stage;
    int clear = 0;
        // Start is called before the first frame update
        void Start()
    {
        // The stored value is the highest cleared stage, and a missing key reads as 0.
        clear = PlayerPrefs.GetInt("Data");//クリアしたステージの記録を参照する
        Debug.Log(clear);
        // A door survives when stage is at most clear+1, e.g. clear 2 keeps doors 1 to 3.
        if (clear < stage-1)
        {
            Destroy(gameObject);//クリアしたステージより上のステージ数だったらドアを破壊する
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
