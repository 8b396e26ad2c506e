// Stand-in for the Unity engine: Collider, the base of the collision shapes (no physics runs).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>The world-space box around the shape.</summary>
        public virtual Bounds bounds => transform != null ? new Bounds(transform.position, Vector3.zero) : default;

        // Physics is played by whoever runs the game: a ray hits nothing.
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return false;
        }

        // The world box around the local box center ± halfSize, moved, turned and scaled by the transform.
        internal Bounds LocalBoxToWorld(Vector3 center, Vector3 halfSize)
        {
            Transform t = transform;
            if (t == null) return new Bounds(center, halfSize * 2f);
            Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + new Vector3((i & 1) == 0 ? -halfSize.x : halfSize.x,
                                                      (i & 2) == 0 ? -halfSize.y : halfSize.y,
                                                      (i & 4) == 0 ? -halfSize.z : halfSize.z);
                Vector3 w = t.TransformPoint(corner);
                min = Vector3.Min(min, w);
                max = Vector3.Max(max, w);
            }
            return new Bounds((min + max) * 0.5f, max - min);
        }
    }
}
