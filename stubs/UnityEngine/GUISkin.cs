// Stand-in for Unity's GUISkin: the custom styles that labels use.
namespace UnityEngine
{
    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }
}
