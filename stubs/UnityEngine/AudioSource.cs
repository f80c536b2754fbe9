// Stand-in for Unity's AudioSource: a clip played is written to the host's log.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip) => Debug.Log(gameObject.name + " plays " + clip.name);
    }
}
