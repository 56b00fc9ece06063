// Stand-in for the Unity engine's UI (not rebuilt): Text; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
