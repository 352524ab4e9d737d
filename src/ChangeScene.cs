/*
 * Loads the Stage1to2 scene 95 seconds after this component starts, through a delayed Invoke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour {


    // Use this for initialization
    void Start() {
        //Stage1to2に切り替え
        Invoke("Changescene", 95.0f); 
    }

    void Changescene() {
        SceneManager.LoadScene ("Stage1to2");
    }
}
