// Stand-in for Unity's AsyncOperation: a scene load that reports progress over a few frames.
namespace UnityEngine
{
    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
