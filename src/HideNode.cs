using UnityEngine;

namespace HackBase
{
    /// <summary>
    /// A scene node whose children HideManager hides beyond range (scaled by
    /// PerformanceUtil.hideRange_AdjustRate) from the player, on the ground plane.
    /// </summary>
    public class HideNode : MonoBehaviour
    {
        public float range = 50f;
    }
}
