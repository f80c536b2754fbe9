// Stand-in for Unity UI's Image: how much of a filled image shows, from 0 to 1.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public float fillAmount = 1f;
    }
}
