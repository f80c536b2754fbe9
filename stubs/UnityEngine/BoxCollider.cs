// Stand-in for Unity's BoxCollider: an axis-aligned box around the object's position.
using System;

namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;
        public Vector3 center;

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = transform.position + transform.rotation * center, b = other.transform.position + other.transform.rotation * other.center;
            // The box size ignores rotation and scale here, unlike Unity's box, which turns and
            // scales with its transform.
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }
}
