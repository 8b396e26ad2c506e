// Stand-in for the Unity engine: Camera, with an orthographic mapping between world, viewport and Screen points.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        /// <summary>The first enabled camera in the scene whose GameObject is tagged "MainCamera", or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    var c = (Camera)o;
                    if (c.enabled && c.gameObject.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }

        private static float Aspect => Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;

        // The camera looks along its forward axis; the viewport spans 2 * orthographicSize vertically,
        // centred on the camera, and z is the distance in front of it.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = 2f * orthographicSize, w = h * Aspect;
            return new Vector3(local.x / w + 0.5f, local.y / h + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float h = 2f * orthographicSize, w = h * Aspect;
            Vector3 local = new Vector3((position.x - 0.5f) * w, (position.y - 0.5f) * h, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float w = Screen.width > 0 ? Screen.width : 1f, h = Screen.height > 0 ? Screen.height : 1f;
            return ViewportToWorldPoint(new Vector3(position.x / w, position.y / h, position.z));
        }
    }
}
