// Stand-in for Unity's AudioClip: a sound known by its name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
