using UnityEngine;

/// <summary>
/// Shown while the game is paused; back or OnResume hides it and play goes on, OnHome goes to the menu.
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

    /// Leaves the level for the menu (the game was saved when the pause opened).
    public void OnHome()
    {
        GameInstance.Instance().PlayBtnSound();
        GameInstance.Instance().Resume();
        Application.LoadLevel("MenuScene");
    }
}
