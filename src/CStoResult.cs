using UnityEngine;
using UnityEngine.SceneManagement;

public class CStoResult : MonoBehaviour {
    // Use this for initialization
    void Start() {
        // Looked up by name, so renaming Changescene stops the switch to Result.
        Invoke("Changescene", 5.0f);
    }

    // Update is called once per frame
    void Update() {

    }
    void Changescene() {
        SceneManager.LoadScene("Result");
    }
}
