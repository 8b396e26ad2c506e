// Stand-in for the Unity engine: Collision, what OnCollision* handlers receive; built by whoever plays the physics.
namespace UnityEngine
{
    public class Collision
    {
        /// <summary>The collider that was hit.</summary>
        public Collider collider { get; set; }
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
        public Vector3 relativeVelocity { get; set; }

        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => collider != null ? collider.transform : null;
    }
}
