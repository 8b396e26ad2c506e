// Stand-in for the Unity engine: RaycastHit, what a ray or sweep hit (nothing is ever hit here).
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }
}
