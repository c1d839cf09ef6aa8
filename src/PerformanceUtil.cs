using UnityEngine;

/// <summary>
/// Device tier (a plain setting; default the normal tier) and what the lower tiers load.
/// </summary>
public static class PerformanceUtil
{
    public static bool IsWorstConfigure = false;
    public static bool IsLowConfigure = false;

    // On the worst tier only the first food and enemy shell types are loaded.
    public const int LOAD_FOOD_TYPE_NUM = 2;
    public const int LOAD_ENEMY_SHELL_TYPE_NUM = 3;

    // Lower tiers hide far objects closer to the player.
    public static float hideRange_AdjustRate
    {
        get
        {
            if (IsWorstConfigure)
            {
                return 0.6f;
            }
            return IsLowConfigure ? 0.8f : 1f;
        }
    }
}
