// Stand-in for Unity's RaycastHit, which the scripts declare but do not use.
namespace UnityEngine
{
    public struct RaycastHit
    {
    }
}
