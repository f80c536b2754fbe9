// Stand-in for Invector's damage record: where the hit landed and how much it takes.
using UnityEngine;

namespace Invector
{
    public class Damage
    {
        public Vector3 hitPosition;
        public float value;
    }
}
