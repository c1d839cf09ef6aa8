using UnityEngine;

/// <summary>
/// Fits a panel made for the standard screen to this one: stretched across by
/// DeviceUtil.adjustScaleX.
/// </summary>
public class ScreenAdaptor : MonoBehaviour
{
    public void Adjust()
    {
        Vector3 scale = transform.localScale;
        scale.x = scale.y * DeviceUtil.adjustScaleX;
        transform.localScale = scale;
    }
}
