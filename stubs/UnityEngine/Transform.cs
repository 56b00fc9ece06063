// Stand-in for the Unity engine (not rebuilt): Transform, a 2D parent chain (rotation about z only).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// Unity's SetParent keeps the world position by default; this stub keeps localPosition
        /// instead, so the world position shifts with the new parent.
        /// </summary>
        public void SetParent(Transform p)
        {
            if (parent != null)
                parent.children.Remove(this);
            else
                GameObject.roots.Remove(gameObject);
            parent = p;
            if (p != null)
                p.children.Add(this);
            else if (!gameObject.destroyed)
                GameObject.roots.Add(gameObject);
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : Quaternion.Euler(0, 0, parent.rotation.angle + localRotation.angle);
            set => localRotation = Quaternion.Euler(0, 0, value.angle - (parent == null ? 0 : parent.rotation.angle));
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 right
        {
            get => rotation * Vector3.right;
            set => rotation = Quaternion.Euler(0, 0, Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg);
        }

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 TransformPoint(Vector3 p)
        {
            var world = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parent == null ? world : parent.TransformPoint(world);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parent != null)
                p = parent.InverseTransformPoint(p);
            var q = Quaternion.Euler(0, 0, -localRotation.angle) * (p - localPosition);
            return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        /// <summary>
        /// Only direct children with that exact name match here, whereas Unity's Find also follows
        /// slash-separated paths.
        /// </summary>
        public Transform Find(string n) => children.Find(c => c.gameObject.name == n);
    }
}
