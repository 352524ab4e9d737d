using UnityEngine;
using UnityEngine.SceneManagement;

public class CSfrom2 : MonoBehaviour {
    // Use this for initialization
    void Start() {
        //Stage2to3に切り替え
        Invoke("Changescene", 116.0f);
    }

    // Update is called once per frame
    void Update() {
        
    }
    /// <summary>
    /// Invoke in Start calls this by name after 116 seconds, so keep the name in step.
    /// </summary>
    void Changescene() {
        SceneManager.LoadScene("Stage2to3");
    }
}
