// Stand-in for Unity's Application: links and quitting go to the host's log, levels load through the host's scenes.
namespace UnityEngine
{
    public static class Application
    {
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void Quit() => Debug.Log("Quit");

        // Loads at the end of this frame.
        public static void LoadLevel(string name) => Host.Load(name).progress = 0.9f;
        public static AsyncOperation LoadLevelAsync(string name) => Host.Load(name);
    }
}
