// Stand-in for Unity 4's box colliders and ray casts: axis-aligned boxes, rotation ignored. Not Unity.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;

        /// <summary>
        /// Bounds use the object's localScale. Unity uses the world scale, which includes parent
        /// transforms.
        /// </summary>
        internal Vector3 Min => transform.position + Vector3.Scale(center, transform.localScale) - Half;
        internal Vector3 Max => transform.position + Vector3.Scale(center, transform.localScale) + Half;
        Vector3 Half => Vector3.Scale(size, transform.localScale) * 0.5f;

        internal bool Overlaps(BoxCollider o)
        {
            for (int i = 0; i < 3; i++)
                if (Min[i] >= o.Max[i] || o.Min[i] >= Max[i]) return false;
            return true;
        }

        internal bool Contains(Vector3 p)
        {
            for (int i = 0; i < 3; i++)
                if (p[i] <= Min[i] || p[i] >= Max[i]) return false;
            return true;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) => Raycast(origin, direction, out _, distance);

        /// <summary>The nearest box along the ray within distance, ignoring boxes that hold the origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            var d = direction * (1 / direction.magnitude);
            foreach (var box in Engine.Each(false).OfType<BoxCollider>().Where(b => !b.Contains(origin)))
            {
                float near = 0, far = distance;
                for (int i = 0; i < 3; i++)
                {
                    float a = (box.Min[i] - origin[i]) / d[i], b = (box.Max[i] - origin[i]) / d[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near <= far && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = box, distance = near };
            }
            return hitInfo.collider != null;
        }
    }
}
