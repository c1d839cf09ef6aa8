using UnityEngine;

public class S_VictoryPanelManager : AnimationPanel
{
}
