// Stand-in for Unity's SceneManager: scenes load through the host's registered builders.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) => Host.Load(sceneName);
    }
}
