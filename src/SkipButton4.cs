using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SkipButton4 : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// Each press starts its own coroutine, and each one loads Clear after 1.5 seconds.
    /// </summary>
    public void PressSkip4() {
        StartCoroutine(GoNext());
    }
    IEnumerator GoNext() {

        //1.5秒待ってから、以下の処理を実行する
        yield return new WaitForSeconds(1.5f);

        SceneManager.LoadScene("Clear");
    }
}
