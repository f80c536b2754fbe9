// Stand-in for Unity's Rigidbody: its velocity takes impulses; a collider on its object reports collisions.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
    }
}
