/*
 * Gives enemy scripts shared actions. Move sets the body's velocity to the direction scaled by
 * speed. The other two clone the bullet at a gun's transform, or the explosion where the enemy
 * stands.
 */
using UnityEngine;

public class EnemyFunc : MonoBehaviour
{
    public float speed;
    public float shotDelay;
    public GameObject bullet;
    public GameObject explosion;

    public void Move(Vector2 direction)
    {
        GetComponent<Rigidbody2D>().velocity = direction * speed;
    }

    public void Shot(Transform origin)
    {
        Instantiate(bullet, origin.position, origin.rotation);
    }

    public void Explosion()
    {
        Instantiate(explosion, transform.position, transform.rotation);
    }
}
