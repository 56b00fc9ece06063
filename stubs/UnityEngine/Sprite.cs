// Stand-in for the Unity engine (not rebuilt): Sprite, a blank 100x100 placeholder for the art.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Rect rect = new Rect(0, 0, 100, 100);
    }
}
