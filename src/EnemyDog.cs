/*
 * Drives one enemy: it drifts left until x drops below 9.5, then bobs on a sine wave above its
 * starting height. Meanwhile a coroutine fires from every child transform once every shotDelay
 * seconds. The sibling EnemyFunc component supplies the initial move, the shooting and the delay.
 * A hit from a Bullet(Player)-layer object adds enemyscore, triggers the explosion and destroys
 * both objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyDog : MonoBehaviour
{
    public int enemyscore;
    private EnemyFunc enemyfunc;

    private bool idou = true;
    private bool kougeki = false;
    float speed2;
    float y0;
    float rnd;
    
    
    /// <summary>
    /// Unity runs a coroutine Start, so the endless loop keeps firing volleys for as long as the
    /// object exists.
    /// </summary>
    IEnumerator Start()
    {
        //GetComponentの歩み方-------------
        enemyfunc = GetComponent<EnemyFunc>();
        enemyfunc.Move(transform.right * -1);
        y0 = transform.position.y;
        // rnd offsets the sine phase, so enemies spawned together bob out of step.
        rnd = Random.Range(0.1f, 9.9f);

        while (true)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                //Shot元
                Transform myGunChild = transform.GetChild(i);
                enemyfunc.Shot(myGunChild);

            }
            yield return new WaitForSeconds(enemyfunc.shotDelay);
        }
    }

    // deltaTime { get; } デフォルトの間隔を前回の呼び出しから取得。
    void Update()
    {
        if (idou == true)
        {
            speed2 = 1;
            transform.Translate(Vector3.left * speed2 * Time.deltaTime);

            if (transform.position.x < 9.5f)
            {
                idou = false;
                kougeki = true;
            }
        }
        

        else if (kougeki == true)
        {
            Vector2 tempPos = transform.position;
            tempPos.y = Mathf.Sin(Time.time * 5f + rnd) * 2 + y0;
            // Clamping to y0 keeps only the upper half of the wave, so the enemy hops above its
            // start: with y0 = 1, y stays between 1 and 3.
            if (tempPos.y < y0)
            {
                tempPos.y = y0;
            }
            tempPos.x += -0.01f;
            transform.position = tempPos;
        }

    }

    //当たり判定---------------
    private void OnTriggerEnter2D(Collider2D c)
    {
        //LayerMaskからレイヤー情報の文字列を取得
        string layer_name = LayerMask.LayerToName(c.gameObject.layer);

        //プレイヤーの弾に当たったら、自分自身を削除して、爆発ポリゴンを生成
        if (layer_name == "Bullet(Player)")
        {
            //Scoreを加算
            Manager.instance.AddScore(enemyscore);

            //自分の弾だから、爆発
            enemyfunc.Explosion();

            //弾を消す
            Destroy(c.gameObject);

            //敵ゲームオブジェクトを消す
            Destroy(this.gameObject);
        }
    }
}
