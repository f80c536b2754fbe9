using UnityEngine;
using Invector;

public class vPunchingBag: MonoBehaviour
{
    #region variables
    public Rigidbody _rigidbody;
    public SpringJoint joint;
    public vCharacter character;
    public GameObject blocker;
    public float forceMultipler = 0.5f;
    #endregion

    
    void Start()
    {
        // getting components
        _rigidbody = GetComponent<Rigidbody>();
        character = GetComponent<vCharacter>();
        // listen to the damage event and call the method TakeDamage when any damage calls the method ApplyDamage
        character.onReceiveDamage.AddListener(TakeDamage);
    }

    /// <summary>
    /// Take damage recieves an event call from any ApplyDamage method call from any source
    /// </summary>
    /// <param name="damage"></param>
    public void TakeDamage(Damage damage)
    {
        #region Damage Direction

        var forceDir   = damage.hitPosition;
        // Use the bag's own height so the push stays horizontal.
        forceDir.y     = transform.position.y;

        // Not normalized, so the push grows with how far off-centre the hit lands: 0.5 units off
        // with damage 10 and multiplier 0.5 gives an impulse of 2.5.
        var distance   = transform.position - forceDir;
        
        #endregion


        #region  Release the bag after character dead
        // Health of zero or below releases the bag.
        if (character != null && joint != null && character.currentHealth <= 0)
        {
            // deactive blocker
            if (blocker != null)
            {
                blocker.SetActive(false);
            }
            // remove the joint
            joint.connectedBody = null;
            // destroy all other monobehaviours
            foreach (var mb in character.gameObject.GetComponentsInChildren<MonoBehaviour>())
            {
                // Keep this script so the releasing hit, and later hits, still push the bag.
                if (mb != this) Destroy(mb);
            }
        }
        #endregion

        #region Apply Force if Rigidbody exists
        if (_rigidbody != null)
        {
            _rigidbody.AddForce(distance * (damage.value * forceMultipler), ForceMode.Impulse);
        }
        #endregion
    }
}
