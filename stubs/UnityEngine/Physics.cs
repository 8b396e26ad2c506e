// Stand-in for the Unity engine: Physics queries; physics is played by whoever runs the game, so rays hit nothing.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => false;

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) => new RaycastHit[0];
    }
}
