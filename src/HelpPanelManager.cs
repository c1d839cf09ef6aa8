using UnityEngine;

public class HelpPanelManager : AnimationPanel
{
}
