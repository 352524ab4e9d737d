/*
 * Runs an enemy through a timed sequence while its x is between -9.5 and 9.5: a cosine-eased entry
 * that slows it to a stop, one child shot spawned 0.2 seconds later, a 0.4-second pause, then a
 * cosine-shaped exit. Outside that band it moves left at scroll, and it is destroyed once it has
 * no children. Touching an object tagged aura destroys it.
 */
using UnityEngine;

public class enemi : MonoBehaviour/*決まり言葉。Unityは基本的にMonoBehaviourを継承したクラスでゲームを制御する*/
{
    //MonoBehavior：Component(部品)を作る処理が入っているクラス
    //MonoBehavior * 制御したい物

    //1：インスペクターから入力するパラメーター
    public float scroll;
    public float shosoku;
    //floatは実数型
    //intなら整数型

    //3：GameObject型：ゲーム画面に表示される物体(敵、味方、アイテム、たま等)の説明書
    public GameObject balletObj;
    private Rigidbody2D rb;
    //2:プライベートパラメーター；プログラムの制御で使うので、スクリプトの中だけでつかうパラメーター
    //Rigidbody2D型(構造体型)：物体を動かすための剛体2Dを貰うための型

    SpriteRenderer sr;
    private float timer;
    private bool toujo = true;
    private float t;
    private bool kougeki = false;
    private bool taijo = false;
    //初めて通る関数：1回だけ呼ばれる(周回ではよばれない)
    void Start()/*名前の最初を大文字に、メソッドは見やすいように間にアンダーバーを入れたりする*/
    {
        sr = gameObject.GetComponent<SpriteRenderer>();
        rb = gameObject.GetComponent<Rigidbody2D>();
    }
    //毎F呼ばれる関数
    void Update()
    {
        if (transform.position.x < 9.5f && transform.position.x > -9.5f)
        {
            if (toujo == true)
            {
                // cos(π·timer/2) falls from 1 at timer 0 to 0 at timer 1, so leftward speed eases
                // from shosoku to zero. Just past timer 1 the velocity turns positive, and the
                // check below ends the entry.
                t = Mathf.PI * timer / 2;
                rb.velocity = new Vector2(-shosoku * Mathf.Cos(t), 0.0f);
                timer += Time.deltaTime;
                if (rb.velocity.x > 0)
                {
                    toujo = false;
                    kougeki = true;
                    timer = 0;
                }
            }
            else if (kougeki == true)
            {
                timer += Time.deltaTime;
                if(timer >= 0.2f)
                {
                    // The copy is parented to the enemy, so it counts toward the childCount check
                    // outside the band. Its position and rotation come from the template.
                    GameObject obj = Instantiate(balletObj);
                    obj.transform.SetParent(transform);
                    obj.transform.position = balletObj.transform.position;
                    obj.transform.rotation = balletObj.transform.rotation;
                    obj.SetActive(true);
                    kougeki = false;
                }
            }
            else if (taijo == true)
            {
                timer += Time.deltaTime;
                // The -π/2 shift makes the cosine start at 0, so leftward speed grows from zero to
                // 2·shosoku at timer 1.
                t = Mathf.PI * timer / 2 - Mathf.PI / 2f;
                rb.velocity = new Vector2(-shosoku * Mathf.Cos(t)*2, 0.0f);
            }
            else
            {
                timer += Time.deltaTime;
                if(timer >= 0.4f)
                {
                    taijo = true;
                    timer = 0;
                }
            }
        }
        else
        {
            //弾全消し
            if (transform.childCount == 0)
            {
                Destroy(gameObject);
                return;
            }
            rb.velocity = new Vector2(-scroll + 0.0f, 0.0f);
        }
    }
    private void OnTriggerEnter2D(Collider2D hit)
    {
        //自弾と接触
        if (hit.CompareTag("aura"))
        {
            Destroy(this.gameObject);
        }
    }
}
