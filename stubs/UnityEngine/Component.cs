// Stand-in for Unity's Component: the part of a GameObject, with shortcuts to it.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }
}
