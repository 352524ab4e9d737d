/*
 * Moves an enemy through phases held in boolean flags. It approaches at speed 1 until x < 9.5,
 * enters at firstspeed until x < 5, then halts while the Shotfive coroutine fires from every child
 * gun shottimes times. Finally it leaves at lastspeed. A hit from a Bullet(Player)-layer object
 * adds enemyscore, explodes it and destroys both objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyJet : MonoBehaviour
{
    private bool idou = true;
    private bool toujo = false;
    private bool kougeki=false;
    private bool taijo = false;
    float speed2;
    public float firstspeed;
    public float lastspeed;
    public int shottimes;//shotdelayの何倍打つか
    int shotCount = 0;//何発中か
    public int enemyscore;
    private EnemyFunc enemyfunc;

    // Start is called before the first frame update
    void Start()
    {
        enemyfunc = GetComponent<EnemyFunc>();
    }

    // Update is called once per frame
    void Update()
    {
        //敵を1直線に進む
        if (idou == true)
        {
            speed2 = 1;
            transform.Translate(Vector3.left * speed2 * Time.deltaTime);

            if (transform.position.x < 9.5f)
            {
                idou = false;
                toujo = true;
            }
        }
        else if (toujo == true)
        {
            speed2 = firstspeed;
            transform.Translate(Vector3.left * speed2 * Time.deltaTime);

            if (transform.position.x < 5f)
            {
                toujo = false;
                kougeki = true;
            }

        }
        else
        {
            // kougeki is cleared on the same frame the coroutine starts, so Shotfive is launched
            // only once. Until taijo is set, no branch moves the enemy.
            if (kougeki == true)
            {
                speed2 = 0;
                kougeki = false;
                StartCoroutine("Shotfive");


            }

            else
            {
                if (taijo == true)
                {
                    speed2 = lastspeed;
                    transform.Translate(Vector3.left * speed2 * Time.deltaTime);
                }

            }
        }    
    }

    /// <summary>
    /// Counts volleys; each volley fires once per child transform. After volley number shottimes it
    /// waits one second, sets taijo and ends. With shottimes 5 and shotDelay 0.5, the exit begins
    /// about 3 seconds after shooting starts. If shottimes is below 1, the count never equals it
    /// and firing continues.
    /// </summary>
    IEnumerator Shotfive()
    {
        enemyfunc = GetComponent<EnemyFunc>();
        while (true)
        {
            shotCount++;
            for (int i = 0; i < transform.childCount; i++)
            {
                //Shot元
                Transform myGunChild = transform.GetChild(i);
                enemyfunc.Shot(myGunChild);
            }
            Debug.Log("IN");
            if (shotCount == shottimes)
            {
                Debug.Log("ININ");
                yield return new WaitForSeconds(1);
                taijo = true;
                break;
            }
            yield return new WaitForSeconds(enemyfunc.shotDelay);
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
