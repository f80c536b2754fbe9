// Stand-in for Unity's Debug: messages go to the host's log.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Host.Log.Add(message.ToString());
        public static void LogError(object message) => Host.Log.Add("Error: " + message);
    }
}
