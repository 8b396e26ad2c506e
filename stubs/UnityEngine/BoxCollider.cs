// Stand-in for the Unity engine: BoxCollider, a box shape given by center and size in local space.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 extents { get => size * 0.5f; set => size = value * 2f; }

        public override Bounds bounds => LocalBoxToWorld(center, size * 0.5f);
    }
}
