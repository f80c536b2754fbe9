// Stand-in for Unity's immediate-mode GUI: a button takes the host's click, and what a repaint draws is recorded.
namespace UnityEngine
{
    public static class GUI
    {
        internal static bool repaint;
        public static Matrix4x4 matrix { get; set; }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (repaint || Host.click == null || !position.Contains(matrix.InverseMultiplyPoint(Host.click.Value)))
            {
                return false;
            }
            Host.click = null;
            return true;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            if (repaint)
            {
                Host.Drawn.Add(text);
            }
        }

        public static void DrawTexture(Rect position, Texture2D image)
        {
            if (repaint)
            {
                Host.Drawn.Add(image.name);
            }
        }
    }
}
