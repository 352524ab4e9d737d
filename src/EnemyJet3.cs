/*
 * Flies an enemy left at speed 1 until x reaches 9.5, then at speed 10 until x reaches 4. After
 * that it keeps moving at speed 10 along (-1, 0.3), climbing. A Bullet(Player)-layer hit adds
 * enemyscore, explodes it and destroys both objects.
 */
using UnityEngine;

public class EnemyJet3 : MonoBehaviour
{
    //分解 = (x, y, z)
    Vector3 direction = new Vector3(-1, 0.3f, 0);
    public int enemyscore;
    private EnemyFunc enemyfunc;

    float speed2;
    // Start is called before the first frame update
    void Start()
    {
        enemyfunc = GetComponent<EnemyFunc>();
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x > 9.5f)
        {
            speed2 = 1;
            transform.Translate(Vector3.left * speed2 * Time.deltaTime);
        }

        // The three checks are separate ifs, so on the frame x crosses a threshold, a second
        // branch can also move the object.
        if (transform.position.x <= 9.5f && transform.position.x > 4f)
        {
            speed2 = 10;
            transform.Translate(Vector3.left * speed2 * Time.deltaTime);
        }

        if (transform.position.x <= 4f)
        {
            speed2 = 10;
            transform.Translate(direction * speed2 * Time.deltaTime);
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
