/*
 * Returns to the Title scene 1.5 seconds after PressRetry is called, using a coroutine delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RetryButton : MonoBehaviour {

    public void PressRetry() {
        StartCoroutine(GoNext());
    }

    IEnumerator GoNext()
    {

        //1.5秒待ってから、以下の処理を実行する
        yield return new WaitForSeconds(1.5f);

        SceneManager.LoadScene("Title");
    }
}
