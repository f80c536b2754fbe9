using UnityEngine;

public class EnemyPlacement : MonoBehaviour
{
    // One enemy base a level, in the order the menu numbers the levels.
    public GameObject[] enemy_bases;

    public GameObject getTank_poinitng_enemy(int level)
    {
        return enemy_bases[level - 1];
    }
}
