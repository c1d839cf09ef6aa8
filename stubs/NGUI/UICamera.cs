// NGUI stand-in: see README.md.
using UnityEngine;

/// The camera that sends touches to the UI. It needs a Camera on its object (added if missing).
public class UICamera : MonoBehaviour
{
    /// The camera of the first active UI camera, or null.
    public static Camera mainCamera
    {
        get
        {
            UICamera[] cams = Object.FindObjectsOfType<UICamera>();
            if (cams.Length == 0)
            {
                return null;
            }
            Camera cam = cams[0].GetComponent<Camera>();
            if (cam == null)
            {
                cam = cams[0].gameObject.AddComponent<Camera>();
            }
            return cam;
        }
    }
}
