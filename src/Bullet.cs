/*
 * Moves a projectile forward and, on its first collision, passes its damage to the struck enemy or
 * player when the tags match. It then destroys itself whatever it hit.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float BulletDamage;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Moves 20 units per second along the bullet's own forward axis, so the spawner aims it by
        // rotating it, as the muzzle methods in Enemy_Controller do with LookAt.
        transform.Translate(Vector3.forward * Time.deltaTime * 20);
    }

    void OnCollisionEnter(Collision hit)
    {
        if (gameObject.tag == "PlayerBullet" && hit.gameObject.tag == "EnemyBody")
        {
            hit.gameObject.transform.parent.gameObject.SendMessageUpwards("Enemy_Hit", BulletDamage, SendMessageOptions.DontRequireReceiver);
        }
        else if(gameObject.tag == "EnemyBullet" && hit.gameObject.name == "Player")
        {
            hit.gameObject.SendMessageUpwards("Damage", BulletDamage, SendMessageOptions.DontRequireReceiver);
        }
        // Runs after either branch, so a bullet that hits a wall or a non-matching target is
        // removed without dealing damage.
        Destroy(gameObject);
    }
}
