// Stand-in for Unity's ForceMode: the mode the scripts use.
namespace UnityEngine
{
    public enum ForceMode
    {
        Impulse = 1
    }
}
