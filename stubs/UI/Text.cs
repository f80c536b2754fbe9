// Stand-in for Unity UI's Text: the string that it shows.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
