/*
 * One Singleton instance that holds the battle's enemy placement, enemy sound and VIP_heli.
 */
using UnityEngine;

public class UniversalController : Singleton<UniversalController>
{
    public EnemyPlacement enemy_placement;
    public EnemySound enemy_sound;
    public GameObject VIP_heli;
}
