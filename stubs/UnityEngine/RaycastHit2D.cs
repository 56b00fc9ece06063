// Stand-in for the Unity engine (not rebuilt): RaycastHit2D, true when something was hit.
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public BoxCollider2D collider;
        public Vector2 point;

        public Transform transform => collider.transform;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }
}
