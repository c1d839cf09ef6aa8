// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// Renders nothing; maps points between the world and a screen of pixelWidth x pixelHeight.
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 1f;
        public float fieldOfView = 60f;
        public float pixelWidth = 960f;
        public float pixelHeight = 640f;

        /// The first active camera tagged "MainCamera".
        public static Camera mainCamera
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.tag == "MainCamera") return c;
                }
                return null;
            }
        }
        public static Camera main { get { return mainCamera; } }

        // Half the view's height at distance z (depth ignored when orthographic).
        float HalfHeight(float z)
        {
            return orthographic ? orthographicSize : z * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        /// Pixels from the bottom left; z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float hh = HalfHeight(v.z), hw = hh * pixelWidth / pixelHeight;
            if (hh == 0f) return new Vector3(pixelWidth * 0.5f, pixelHeight * 0.5f, v.z);
            return new Vector3((v.x / hw + 1f) * 0.5f * pixelWidth, (v.y / hh + 1f) * 0.5f * pixelHeight, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float hh = HalfHeight(s.z), hw = hh * pixelWidth / pixelHeight;
            Vector3 v = new Vector3((s.x / pixelWidth * 2f - 1f) * hw, (s.y / pixelHeight * 2f - 1f) * hh, s.z);
            return transform.position + transform.rotation * v;
        }
    }
}
