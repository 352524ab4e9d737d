/*
 * Steers a 2D projectile toward a scene object found by name, then overrides its height with a
 * sine wave each frame. It removes itself after lifetime seconds.
 */
using UnityEngine;

public class BulletMove5 : MonoBehaviour {
    Rigidbody2D rb;
    public int speed = 10;
    //追ってくる対象の物体たち
    public string targetObjectName;
    GameObject targetObject;
    //消えるまでの時間
    public float lifetime = 4.0f;
    // Start is called before the first frame update
    void Start() {
        //Rigidbody2Dを使うための準備
        rb = GetComponent<Rigidbody2D>();
        // 重力を0に指定（重力を無しに設定）
        rb.gravityScale = 0;
        //弾丸が向かう物体を探す
        targetObject = GameObject.Find(targetObjectName);
        //一定時間だったら消して演出
        Destroy(this.gameObject, lifetime);
    }

    // Update is called once per frame
    void Update() {
        // Normalizing gives a unit vector, so the velocity's magnitude equals speed: a target 3
        // right and 4 up gives (0.6, 0.8), times 10 gives (6, 8).
        Vector3 direction = (targetObject.transform.position - transform.position).normalized;
        float velocityX = direction.x * speed;
        float velocityY = direction.y * speed;
        rb = GetComponent<Rigidbody2D>();
        rb.constraints = RigidbodyConstraints2D.FreezeRotation;
        rb.velocity = new Vector2(velocityX, velocityY);

        Vector2 tmpPos = transform.position;
        // Sine amplitude 2 plus offset 0.25 keeps y between -1.75 and 2.25.
        tmpPos.y = Mathf.Sin(Time.realtimeSinceStartup * 5f) * 2 + 0.25f;
        tmpPos.x += -0.01f;
        transform.position = tmpPos;
    }
}
