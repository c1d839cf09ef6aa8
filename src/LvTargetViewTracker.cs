using UnityEngine;

/// <summary>
/// Held by the play scene (SimulatorWorldController.lvTargetViewTracker); nothing asks it for
/// anything yet.
/// </summary>
public class LvTargetViewTracker : MonoBehaviour
{
}
