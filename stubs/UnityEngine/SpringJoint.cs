// Stand-in for Unity's SpringJoint: the body that it hangs from.
namespace UnityEngine
{
    public class SpringJoint : Component
    {
        public Rigidbody connectedBody;
    }
}
