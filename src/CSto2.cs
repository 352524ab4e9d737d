using UnityEngine;
using UnityEngine.SceneManagement;

public class CSto2 : MonoBehaviour {
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// Takes no arguments, so Invoke can call it by name; loads Stage2.
    /// </summary>
    void Changescene() {
        SceneManager.LoadScene("Stage2");
    }
}
