/*
 * Loads StarttoStage1 1.5 seconds after the first PressStart call. firstPush stops later presses
 * from starting more coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour {
    private bool firstPush = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void PressStart() {
        // The flag is set as soon as the coroutine starts, so clicks during the wait are ignored.
        if (firstPush == false) {
            StartCoroutine(GoNext());
            firstPush = true;
        }
    }


    IEnumerator GoNext() {

        //1.5秒待ってから、以下の処理を実行する
        yield return new WaitForSeconds(1.5f);

        SceneManager.LoadScene("StarttoStage1");
        firstPush = true;
    }
}
