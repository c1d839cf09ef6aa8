using UnityEngine;

public class PausePanelManager : AnimationPanel
{
}
