using UnityEngine;

/// <summary>
/// On every enemy tagged Enemy: alerts its soldier and passes the player's bullet hits on to it.
/// </summary>
public class EnemyHealth : MonoBehaviour
{
    public void alertSelf()
    {
        GetComponent<Enemy_Controller>().TimetoAlert();
    }

    // Sent upwards by the player's Bullet that hits this enemy's body.
    void Enemy_Hit(float damage)
    {
        GetComponent<Enemy_Controller>().Damage((int)damage);
    }
}
