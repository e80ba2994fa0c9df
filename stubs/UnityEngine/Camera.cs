// Stand-in for Unity's UnityEngine.Camera (no Unity on this machine): an orthographic camera over Screen, drawing nothing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // Half the view height in world units.
        public float orthographicSize { get; set; } = 5f;

        public static Camera main
        {
            get
            {
                foreach (Camera cam in Object.FindObjectsOfType<Camera>())
                {
                    if (cam.enabled && cam.gameObject.tag == "MainCamera")
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Treated as orthographic, unrotated and full-screen here, unlike Unity, which also
        /// applies perspective, rotation and viewport rect.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float w = Screen.width, h = Screen.height;
            float unit = 2f * orthographicSize / h;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - w * 0.5f) * unit, c.y + (position.y - h * 0.5f) * unit, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float w = Screen.width, h = Screen.height;
            float pixels = h / (2f * orthographicSize);
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) * pixels + w * 0.5f, (position.y - c.y) * pixels + h * 0.5f, position.z - c.z);
        }
    }
}
