using UnityEngine;

/// <summary>
/// How to play; delegate_Hide runs once the panel has hidden.
/// </summary>
public class HelpPanelManager : AnimationPanel
{
    public delegate void Delegate_Hide();

    public Delegate_Hide delegate_Hide;

    public UILabel help_Label;

    public override void _UpdateUI()
    {
        help_Label.text = "Move with the stick. Attack, jump and grab with the tongue; eat a hamburger when HP or hunger run low.";
    }

    public override void _OnHideOver()
    {
        if (delegate_Hide != null)
        {
            delegate_Hide();
        }
    }
}
