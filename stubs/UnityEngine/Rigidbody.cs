// Stand-in for the Unity engine: Rigidbody, keeping velocity and settings (whoever plays the physics moves the body).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1f;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);

        /// <summary>Changes the velocity as one physics step of the force would.</summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }

        // Physics is played by whoever runs the game: a sweep hits nothing.
        public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return false;
        }

        public void WakeUp() { }
    }
}
