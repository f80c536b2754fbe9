// Stand-in for Unity's Collision: what OnCollisionEnter is told it hit.
namespace UnityEngine
{
    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }
}
