// Unity engine stand-in: see README.md.
using System;

namespace UnityEngine
{
    /// Renders nothing; maps points between the world and a screen of pixelWidth x pixelHeight
    /// seen through a 60 degree view.
    public class Camera : Behaviour
    {
        static readonly float s_TanHalfView = (float)Math.Tan(30.0 * Math.PI / 180.0);

        public float pixelWidth = 960f;
        public float pixelHeight = 640f;

        /// The first active camera tagged "MainCamera".
        public static Camera mainCamera
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        /// Pixels from the bottom left; z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float hh = v.z * s_TanHalfView, hw = hh * pixelWidth / pixelHeight;
            if (hh == 0f) return new Vector3(pixelWidth * 0.5f, pixelHeight * 0.5f, v.z);
            return new Vector3((v.x / hw + 1f) * 0.5f * pixelWidth, (v.y / hh + 1f) * 0.5f * pixelHeight, v.z);
        }

        /// The world point at distance z in front of the camera behind the pixel (x, y).
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float hh = s.z * s_TanHalfView, hw = hh * pixelWidth / pixelHeight;
            Vector3 v = new Vector3((s.x / pixelWidth * 2f - 1f) * hw, (s.y / pixelHeight * 2f - 1f) * hh, s.z);
            return transform.position + transform.rotation * v;
        }
    }
}
