// Stand-in for Unity's GUIStyleState: one state of a GUIStyle (its art is not drawn here).
namespace UnityEngine
{
    public class GUIStyleState
    {
    }
}
