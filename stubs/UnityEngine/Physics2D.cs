// Stand-in for the Unity engine (not rebuilt): Physics2D queries over the active BoxCollider2D boxes,
// taken as axis-aligned, filtered by layer mask.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        static IEnumerable<BoxCollider2D> Colliders(int layerMask) =>
            Engine.All<BoxCollider2D>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var best = new RaycastHit2D();
            float bestT = float.MaxValue;
            var d = direction / Math.Max(direction.magnitude, 1e-6f);
            foreach (var c in Colliders(layerMask))
            {
                float near = 0, far = distance;
                if (Slab(origin.x, d.x, c.Min.x, c.Max.x, ref near, ref far) && Slab(origin.y, d.y, c.Min.y, c.Max.y, ref near, ref far) && near < bestT)
                {
                    bestT = near;
                    best = new RaycastHit2D { collider = c, point = origin + d * near };
                }
            }
            return best;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-6f)
                return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        /// <summary>
        /// Unlike Unity, which sweeps the box along direction for distance, this stub ignores
        /// angle, direction and distance, returns every box that overlaps the box at origin, and
        /// gives as point the origin clamped into each box.
        /// </summary>
        public static RaycastHit2D[] BoxCastAll(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            Vector2 min = origin - size / 2, max = origin + size / 2;
            return Colliders(layerMask)
                .Where(c => c.Min.x <= max.x && c.Max.x >= min.x && c.Min.y <= max.y && c.Max.y >= min.y)
                .Select(c => new RaycastHit2D { collider = c, point = new Vector2(Mathf.Clamp(origin.x, c.Min.x, c.Max.x), Mathf.Clamp(origin.y, c.Min.y, c.Max.y)) })
                .ToArray();
        }
    }
}
