// Stand-in for Unity's Screen: the host's screen is 1280x800.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1280;
        public static int height => 800;
        public static int sleepTimeout { get; set; }
    }
}
