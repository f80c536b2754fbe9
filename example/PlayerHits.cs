// Stand-in for the player's own script, which is not among these files: it takes the soldiers' Damage message.
using UnityEngine;

public class PlayerHits : MonoBehaviour
{
    public float taken;

    void Damage(float damage)
    {
        taken += damage;
        Debug.Log("Player takes " + damage);
    }
}
