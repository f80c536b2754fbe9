// Stand-in for Invector's vCharacter (third-person controller asset): health that ApplyDamage lowers, then onReceiveDamage.
using UnityEngine;
using UnityEngine.Events;

namespace Invector
{
    public class vCharacter : MonoBehaviour
    {
        public float currentHealth;
        public UnityEvent<Damage> onReceiveDamage = new UnityEvent<Damage>();

        public void ApplyDamage(Damage damage)
        {
            currentHealth -= damage.value;
            onReceiveDamage.Invoke(damage);
        }
    }
}
