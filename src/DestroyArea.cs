using UnityEngine;

public class DestroyArea : MonoBehaviour
{
    /// <summary>
    /// Runs when a collider leaves this area; only the three named layers are destroyed, and the
    /// names must match the project's layers exactly.
    /// </summary>
    private void OnTriggerExit2D(Collider2D c) {
        //LayerMaskからレイヤー情報の文字列を取得
        string layer_name = LayerMask.LayerToName(c.gameObject.layer);

        //自弾（Bullet(Player)）と、敵弾(Bullet(Enemy))と敵（Enemy）を自動削除
        if (layer_name == "Bullet(Player)" || layer_name == "Bullet(Enemy)" || layer_name == "Enemy") {
            Destroy(c.gameObject);
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
