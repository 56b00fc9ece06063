// Stand-in for the Unity engine (not rebuilt): CanvasGroup, the alpha of a UI panel.
namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}
