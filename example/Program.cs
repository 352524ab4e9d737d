// Plays Unity's part for the Stage1 scene: builds what the scene holds from the real scripts,
// steps frames at 60 a second, and stands in for collision detection with one player bullet.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Builds the Stage1 scene by hand. Loading the scene first empties the engine. Then a score
// manager, a player marker, a destroy area, inactive bullet and explosion templates, a jet with
// two guns and the scene timer are added. Frames are stepped until the active scene stops being
// Stage1, and then the manager's score is printed.
SceneManager.LoadScene("Stage1");
new GameObject("Manager").AddComponent<Manager>();
var player = new GameObject("Player") { layer = LayerMask.NameToLayer("Player") };
player.transform.position = new Vector3(-6, 1, 0);
new GameObject("DestroyArea").AddComponent<DestroyArea>();

var bullet = new GameObject("Bullet") { layer = LayerMask.NameToLayer("Bullet(Enemy)") };
bullet.AddComponent<Rigidbody2D>();
bullet.AddComponent<BulletMove5>().targetObjectName = "Player";
// Kept inactive so it serves only as the template the jet's shots are cloned from.
bullet.SetActive(false);
var explosion = new GameObject("Explosion");
explosion.SetActive(false);

var jet = new GameObject("EnemyJet") { layer = LayerMask.NameToLayer("Enemy") };
jet.transform.position = new Vector3(11, 1, 0);
jet.AddComponent<Rigidbody2D>();
jet.AddComponent<Collider2D>();
var enemyfunc = jet.AddComponent<EnemyFunc>();
enemyfunc.shotDelay = 0.5f;
enemyfunc.bullet = bullet;
enemyfunc.explosion = explosion;
var enemyJet = jet.AddComponent<EnemyJet>();
enemyJet.firstspeed = 4;
enemyJet.lastspeed = 3;
enemyJet.shottimes = 3;
enemyJet.enemyscore = 100;
foreach (float y in new[] { 0.5f, 1.5f }) {
    var gun = new GameObject("Gun");
    gun.transform.position = new Vector3(10.5f, y, 0);
    gun.transform.SetParent(jet.transform);
}
new GameObject("ChangeScene").AddComponent<ChangeScene>();

GameObject shot = null;
bool hit = false;
while (SceneManager.GetActiveScene().name == "Stage1") {
    Engine.Step(1f / 60);
    // The player's shot is made only once, when the jet has come left of x = 5. It starts at the
    // player's x of -6 and flies right at 5 units a second.
    if (shot == null && jet.transform.position.x < 5) {
        shot = new GameObject("PlayerBullet") { layer = LayerMask.NameToLayer("Bullet(Player)") };
        shot.transform.position = player.transform.position;
        shot.AddComponent<Collider2D>();
        shot.AddComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
    }
    else if (shot != null && !hit && shot.transform.position.x >= jet.transform.position.x) {
        hit = true;
        jet.SendMessage("OnTriggerEnter2D", shot.GetComponent<Collider2D>());
    }
}
Console.WriteLine("Score: " + Manager.instance.score);
