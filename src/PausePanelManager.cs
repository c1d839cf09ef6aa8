using UnityEngine;

/// <summary>
/// Shown while the game is paused; back or OnResume hides it and play goes on.
/// </summary>
public class PausePanelManager : AnimationPanel
{
    public UILabel title_Label;

    public override void _UpdateUI()
    {
        title_Label.text = "PAUSED";
    }

    public void OnResume()
    {
        GameInstance.Instance().PlayBtnSound();
        OnHide();
    }
}
