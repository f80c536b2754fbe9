// Stand-in for Unity's RectTransform: a Transform of a UI element.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
