using UnityEngine;

/// <summary>
/// The screen against the 960 x 640 the UI was laid out for (NGUI keeps the height fixed, so a
/// wider screen stretches the layout across by adjustScaleX).
/// </summary>
public static class DeviceUtil
{
    public const float STANDARD_WIDTH = 960f;
    public const float STANDARD_HEIGHT = 640f;

    /// <summary>
    /// Screen aspect over the standard aspect, from the UI camera: 1136 x 640 gives about 1.18.
    /// </summary>
    public static float adjustScaleX
    {
        get
        {
            Camera cam = UICamera.mainCamera;
            if (cam == null)
            {
                return 1f;
            }
            return (cam.pixelWidth / cam.pixelHeight) / (STANDARD_WIDTH / STANDARD_HEIGHT);
        }
    }

    public static bool IsStandardScreen()
    {
        return Mathf.Abs(adjustScaleX - 1f) < 0.01f;
    }
}
