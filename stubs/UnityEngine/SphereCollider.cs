// Stand-in for the Unity engine: SphereCollider, a sphere shape given by center and radius in local space.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        public override Bounds bounds
        {
            get
            {
                Transform t = transform;
                if (t == null) return new Bounds(center, Vector3.one * (radius * 2f));
                // The radius is scaled by the largest axis scale, as the engine does.
                Vector3 c = t.TransformPoint(center);
                float r = System.Math.Max((t.TransformPoint(center + Vector3.right * radius) - c).magnitude,
                          System.Math.Max((t.TransformPoint(center + Vector3.up * radius) - c).magnitude,
                                          (t.TransformPoint(center + Vector3.forward * radius) - c).magnitude));
                return new Bounds(c, Vector3.one * (r * 2f));
            }
        }
    }
}
