// Stand-in for the Unity engine (not rebuilt): BoxCollider2D, an axis-aligned box for Physics2D.
namespace UnityEngine
{
    public class BoxCollider2D : Component
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset;

        public Bounds bounds => new Bounds(transform.TransformPoint(offset), Half * 2);

        internal Vector2 Min => (Vector2)transform.TransformPoint(offset) - Half;
        internal Vector2 Max => (Vector2)transform.TransformPoint(offset) + Half;
        Vector2 Half
        {
            get
            {
                var s = transform.lossyScale;
                return new Vector2(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y)) / 2;
            }
        }
    }
}
