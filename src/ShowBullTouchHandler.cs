using UnityEngine;

/// <summary>
/// The menu's touch area over the bull carousel (ShowBullManager): the carousel may turn only
/// while no panel pauses the game; releasing a drag snaps it to the nearest bull.
/// </summary>
public class ShowBullTouchHandler : MonoBehaviour
{
    void Update()
    {
        ShowBullManager.Instance().IsValidate = !GameInstance.Instance().IsPause();
    }

    void OnPress(bool pressed)
    {
        ShowBullManager showBull = ShowBullManager.Instance();
        if (pressed)
        {
            showBull.StopMoveAnimation();
        }
        else
        {
            showBull.ComputeTargetId();
            showBull.StartMoveAnimation();
        }
    }
}
