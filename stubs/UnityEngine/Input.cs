// Stand-in for Unity's Input: the key that the host releases in a frame.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => Host.keyUp == key;
    }
}
