/*
 * Keeps this Animator running while Time.timeScale is zero.
 */
using UnityEngine;

public class C_alwaysAnim : MonoBehaviour
{
    private void Start()
    {
        GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
    }
    
}
