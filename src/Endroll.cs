/*
 * Scrolls the attached object upward each frame until its y passes limitPosition, then waits five
 * seconds and loads the Clear scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Endroll : MonoBehaviour {
    // 文字のスクロール速度
    [SerializeField]
    private float textScrollSpeed = 10f;

    // 文字のスクロールがストップする高さ
    [SerializeField]
    private float limitPosition = 2150f;

    // 文字のスクロールがストップしているか
    private bool isStopEndRoll = false;

    // スクロールストップ時のコルーチン管理用
    Coroutine endRollCoroutine;

    void Update() {
        if (isStopEndRoll) {
            // タイトルシーンに戻る
            if (endRollCoroutine == null) {
                // The null check starts the coroutine only once, even though Update keeps taking
                // this branch on every frame after the stop.
                endRollCoroutine = StartCoroutine(GoClear());
            }
        }
        else {
            // Movement is scaled by deltaTime: at speed 10 and 60 fps, y rises about 0.167 per
            // frame.
            if (this.transform.position.y <= limitPosition) {
                // 文字を少しずつ移動させる
                this.transform.position = new Vector2(this.transform.position.x, this.transform.position.y + textScrollSpeed * Time.deltaTime);
            }
            else {
                // 文字のスクロールをストップさせる
                isStopEndRoll = true;
            }
        }
    }

    // シーン遷移コルーチン
    IEnumerator GoClear() {
        yield return new WaitForSeconds(5f);

        StopCoroutine(endRollCoroutine);

        SceneManager.LoadScene("Clear");
        yield return null;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

}
