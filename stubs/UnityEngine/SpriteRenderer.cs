// Stand-in for the Unity engine (not rebuilt): SpriteRenderer; nothing is drawn, one sprite pixel is one world unit.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        Material instance;
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;

        public Material material => instance ??= new Material();

        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                var size = sprite == null ? Vector2.zero : sprite.rect.size;
                return new Bounds(transform.position, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y)));
            }
        }
    }
}
