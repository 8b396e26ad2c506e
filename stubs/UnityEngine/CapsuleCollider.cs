// Stand-in for the Unity engine: CapsuleCollider, a capsule along the local Y axis given by center, radius and height.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;

        public override Bounds bounds =>
            LocalBoxToWorld(center, new Vector3(radius, System.Math.Max(height * 0.5f, radius), radius));
    }
}
