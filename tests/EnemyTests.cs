/*
 * Checks enemy movement, firing, scoring and the wave bullet by stepping the engine frame by
 * frame. Each enemy has two guns parented to it, 0.5 to its left and 0.3 above and below. Its
 * bullet template carries the nested Bullet behaviour, so fired lists every shot's spawn point.
 * Cases that share a test reload the Test scene first, so earlier objects are gone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EnemyTests : Play {
    public class Bullet : MonoBehaviour {
        public static List<Vector3> fired = new List<Vector3>();

        void Awake() {
            // Runs on each clone as Instantiate attaches it, after the clone's position is set, so
            // it records the spawn point. It also runs once on the template itself.
            fired.Add(transform.position);
        }
    }

    static GameObject Template(string name) {
        var template = new GameObject(name);
        template.SetActive(false);
        return template;
    }

    static T Enemy<T>(float x, float y = 0) where T : MonoBehaviour, new() {
        var enemy = Add<T>(typeof(T).Name, x, y);
        enemy.gameObject.layer = LayerMask.NameToLayer("Enemy");
        enemy.gameObject.AddComponent<Rigidbody2D>();
        enemy.gameObject.AddComponent<Collider2D>();
        var enemyfunc = enemy.gameObject.AddComponent<EnemyFunc>();
        enemyfunc.speed = 2;
        enemyfunc.shotDelay = 0.5f;
        enemyfunc.bullet = Template("Bullet");
        enemyfunc.bullet.AddComponent<Bullet>();
        enemyfunc.explosion = Template("Explosion");
        foreach (float gunY in new[] { 0.3f, -0.3f }) {
            var gun = new GameObject("Gun");
            gun.transform.position = new Vector3(x - 0.5f, y + gunY, 0);
            gun.transform.SetParent(enemy.transform);
        }
        // Drops the entry the template's own Bullet added when it was attached.
        Bullet.fired.Clear();
        return enemy;
    }

    static float RunUntil(Func<bool> condition) {
        // Stops after 600 frames, ten seconds, so a condition that is never met cannot hang the
        // test. The returned clock lets tests time events.
        for (int i = 0; i < 600 && !condition(); i++) {
            Run(1f / 60);
        }
        return Time.time;
    }

    static void AssertMoved(Component enemy, float seconds, float x, float y) {
        var from = enemy.transform.position;
        Run(seconds);
        Assert.Equal(x, enemy.transform.position.x - from.x, 2);
        Assert.Equal(y, enemy.transform.position.y - from.y, 2);
    }

    [Fact]
    public void JetStopsFiresItsVolleysAndLeaves() {
        var jet = Enemy<EnemyJet>(10);
        jet.firstspeed = 3;
        jet.lastspeed = 4;
        jet.shottimes = 3;
        // The jet covers only 0.25 in its first 0.25 s, a speed of 1. From 0.75 s to 1.25 s it
        // covers 1.5, a speed of 3, which is firstspeed.
        AssertMoved(jet, 0.25f, -0.25f, 0);
        Run(0.5f);
        AssertMoved(jet, 0.5f, -1.5f, 0);
        // stopped is the clock when the jet passes x = 5. A tenth of a second later exactly one
        // bullet per gun must exist, each at its gun.
        float stopped = RunUntil(() => jet.transform.position.x < 5);
        Run(0.1f);
        Assert.Equal(new[] { jet.transform.GetChild(0).position, jet.transform.GetChild(1).position }, Bullet.fired);
        // The jet holds still for 1.5 s, and its six bullets are three volleys of two, matching
        // shottimes.
        AssertMoved(jet, 1.5f, 0, 0);
        Assert.Equal(6, Bullet.fired.Count);
        // It must leave 2 to 2.1 s after the stop, at 4 units a second (lastspeed), without firing
        // again.
        RunUntil(() => jet.transform.position.x < 4.9f);
        Assert.InRange(Time.time - stopped, 2, 2.1);
        AssertMoved(jet, 0.5f, -2, 0);
        Assert.Equal(6, Bullet.fired.Count);
    }

    [Fact]
    public void DashingJetsEnterThenDashAlongTheirLines() {
        AssertDash<EnemyJet1>(-0.4f, -0.4f);
        AssertDash<EnemyJet2>(0.4f, 0.4f);
        AssertDash<EnemyJet3>(0, 0.3f);
        AssertDash<EnemyJet4>(0, 0);
        AssertDash<EnemyJet5>(0, -0.3f);
    }

    /// <summary>
    /// Every dashing jet enters at speed 1. In the 0.1 s checks, -1 in x means 10 units a second
    /// leftward, and the y change is a tenth of the vertical speed: first -0.4 is -4 a second.
    /// </summary>
    static void AssertDash<T>(float first, float then) where T : MonoBehaviour, new() {
        SceneManager.LoadScene("Test");
        var jet = Enemy<T>(10);
        AssertMoved(jet, 0.25f, -0.25f, 0);
        RunUntil(() => jet.transform.position.x <= 9.5f);
        Run(0.1f);
        AssertMoved(jet, 0.1f, -1, first);
        RunUntil(() => jet.transform.position.x <= 4);
        Run(0.1f);
        AssertMoved(jet, 0.1f, -1, then);
    }

    [Fact]
    public void DogWalksInThenHopsWhileFiring() {
        var dog = Enemy<EnemyDog>(10, -2);
        float started = RunUntil(() => Bullet.fired.Count > 0);
        // At the first shot the x velocity must be -2, yet the next 0.1 s must carry the dog 0.3
        // left.
        Assert.Equal(-2, dog.GetComponent<Rigidbody2D>().velocity.x);
        AssertMoved(dog, 0.1f, -0.3f, 0);
        RunUntil(() => dog.transform.position.x < 9.5f);
        float low = -2, high = -2;
        // Over two seconds past x = 9.5 the lowest y must stay at the start, -2, and the highest
        // must reach about 0.
        for (int i = 0; i < 120; i++) {
            Run(1f / 60);
            low = Math.Min(low, dog.transform.position.y);
            high = Math.Max(high, dog.transform.position.y);
        }
        Assert.Equal(-2, low);
        Assert.Equal(0, high, 1);
        // Two bullets per volley, one volley at the first shot and one per full 0.5 s since. For
        // example, 3.2 s gives 2 × (1 + 6) = 14.
        Assert.Equal(2 * (1 + (int)((Time.time - started) / 0.5f)), Bullet.fired.Count);
    }

    [Fact]
    public void ShotDownEnemiesScoreExplodeAndStopFiring() {
        AssertShotDown<EnemyJet>(enemy => enemy.enemyscore = 100);
        AssertShotDown<EnemyJet1>(enemy => enemy.enemyscore = 100);
        AssertShotDown<EnemyJet2>(enemy => enemy.enemyscore = 100);
        AssertShotDown<EnemyJet3>(enemy => enemy.enemyscore = 100);
        AssertShotDown<EnemyJet4>(enemy => enemy.enemyscore = 100);
        AssertShotDown<EnemyJet5>(enemy => enemy.enemyscore = 100);
        AssertShotDown<EnemyDog>(enemy => enemy.enemyscore = 100);
    }

    static void AssertShotDown<T>(Action<T> setScore) where T : MonoBehaviour, new() {
        SceneManager.LoadScene("Test");
        var manager = Add<Manager>("Manager");
        var enemy = Enemy<T>(3, 1);
        setScore(enemy);
        Run(0.1f);
        var enemyBullet = Add<Collider2D>("EnemyBullet");
        enemyBullet.gameObject.layer = LayerMask.NameToLayer("Bullet(Enemy)");
        // An enemy bullet must change nothing: no score, no explosion, and both objects kept.
        enemy.gameObject.SendMessage("OnTriggerEnter2D", enemyBullet);
        Run(1f / 60);
        Assert.Equal(0, manager.score);
        Assert.NotNull(GameObject.Find(typeof(T).Name));
        Assert.NotNull(GameObject.Find("EnemyBullet"));
        Assert.Null(GameObject.Find("Explosion(Clone)"));

        var playerBullet = Add<Collider2D>("PlayerBullet");
        playerBullet.gameObject.layer = LayerMask.NameToLayer("Bullet(Player)");
        var at = enemy.transform.position;
        // A player bullet must add enemyscore, leave an explosion clone where the enemy stood, and
        // remove the enemy, its guns and the bullet. The two seconds after it must bring no new
        // shots.
        enemy.gameObject.SendMessage("OnTriggerEnter2D", playerBullet);
        Run(1f / 60);
        Assert.Equal(100, manager.score);
        Assert.Equal(at, GameObject.Find("Explosion(Clone)").transform.position);
        Assert.Null(GameObject.Find(typeof(T).Name));
        Assert.Null(GameObject.Find("PlayerBullet"));
        Assert.Null(GameObject.Find("Gun"));
        int fired = Bullet.fired.Count;
        Run(2);
        Assert.Equal(fired, Bullet.fired.Count);
    }

    /// <summary>
    /// Builds the small enemy with scroll 2 and shosoku 3. Its inactive Ballet template is parented
    /// 0.5 to its left, so it becomes child 0.
    /// </summary>
    static enemi SmallEnemy(float x) {
        var enemy = Add<enemi>("enemi", x);
        enemy.scroll = 2;
        enemy.shosoku = 3;
        enemy.gameObject.AddComponent<Rigidbody2D>();
        enemy.balletObj = Template("Ballet");
        enemy.balletObj.transform.position = new Vector3(x - 0.5f, 0, 0);
        enemy.balletObj.transform.SetParent(enemy.transform);
        return enemy;
    }

    [Fact]
    public void SmallEnemySlowsDownTurnsFiresAndLeaves() {
        var enemy = SmallEnemy(10);
        var body = enemy.GetComponent<Rigidbody2D>();
        Run(0.1f);
        Assert.Equal(-2, body.velocity.x);
        float entered = RunUntil(() => enemy.transform.position.x < 9.5f);
        Run(0.5f);
        // Half a second after x = 9.5, the x velocity must be near -3·cos(π·0.5/2) ≈ -2.12.
        Assert.Equal(-3 * Mathf.Cos(Mathf.PI * 0.5f / 2), body.velocity.x, 0.1);
        float turned = RunUntil(() => body.velocity.x > 0);
        Assert.InRange(turned - entered, 1, 1.1);
        Run(0.15f);
        // At 0.15 s after the turn only the template is a child. By 0.25 s a second, active child
        // must sit at the template's position.
        Assert.Equal(1, enemy.transform.childCount);
        Run(0.1f);
        Assert.Equal(2, enemy.transform.childCount);
        var ballet = enemy.transform.GetChild(1);
        Assert.True(ballet.gameObject.activeSelf);
        Assert.Equal(enemy.balletObj.transform.position, ballet.position);
        float left = RunUntil(() => body.velocity.x < 0);
        // The enemy must head left again 0.4 to 0.45 s after the turn and keep speeding up
        // leftward without a second shot.
        Assert.InRange(left - turned, 0.4f, 0.45f);
        Run(0.25f);
        float leaving = body.velocity.x;
        Run(0.25f);
        Assert.True(body.velocity.x < leaving);
        Assert.Equal(2, enemy.transform.childCount);
    }

    [Fact]
    public void SmallEnemyOffScreenStaysWhileItHasAChildAndAuraDestroysIt() {
        // kept starts off screen with a child, alone starts off screen with none, and touched is
        // on screen. Only an object tagged aura may remove touched.
        var kept = SmallEnemy(-10);
        var alone = Add<enemi>("alone", -10);
        alone.gameObject.AddComponent<Rigidbody2D>();
        var touched = SmallEnemy(0);
        touched.gameObject.name = "touched";
        var player = Add<Collider2D>("Player");
        var aura = Add<Collider2D>("Aura");
        aura.gameObject.tag = "aura";
        Run(0.1f);
        touched.gameObject.SendMessage("OnTriggerEnter2D", player);
        Run(1f / 60);
        Assert.NotNull(GameObject.Find("touched"));
        touched.gameObject.SendMessage("OnTriggerEnter2D", aura);
        Run(1f / 60);
        Assert.Null(GameObject.Find("touched"));
        // alone must be gone, while kept, which still has its Ballet child, stays and drifts at
        // -2.
        Assert.Null(GameObject.Find("alone"));
        Assert.Equal(-2, kept.GetComponent<Rigidbody2D>().velocity.x);
        Assert.NotNull(GameObject.Find("enemi"));
    }

    [Fact]
    public void WaveBulletFliesTowardItsTargetAndExpires() {
        var player = Add<Collider2D>("Player", -5, 0);
        var bullet = Add<BulletMove5>("Bullet", 5, 1);
        var body = bullet.gameObject.AddComponent<Rigidbody2D>();
        bullet.targetObjectName = "Player";
        Run(0.5f);
        var from = bullet.transform.position;
        Run(1f / 60);
        var toward = (player.transform.position - from).normalized * 10;
        Assert.Equal(toward.x, body.velocity.x, 3);
        Assert.Equal(toward.y, body.velocity.y, 3);
        // Each frame the bullet moves by its velocity's share and also by 0.01 left, while y
        // tracks 2·sin(5t) + 0.25 plus the velocity's share, with t as the clock.
        Assert.Equal(from.x - 0.01f + body.velocity.x / 60, bullet.transform.position.x, 3);
        Assert.Equal(Mathf.Sin(Time.time * 5) * 2 + 0.25f + body.velocity.y / 60, bullet.transform.position.y, 3);
        // It must exist at about 3.92 s after creation and be gone by about 4.12 s.
        Run(3.4f);
        Assert.NotNull(GameObject.Find("Bullet"));
        Run(0.2f);
        Assert.Null(GameObject.Find("Bullet"));
    }
}
