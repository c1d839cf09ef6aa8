using UnityEngine;

public class LvTaskPanelManager : AnimationPanel
{
}
