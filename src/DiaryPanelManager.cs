using UnityEngine;

public class DiaryPanelManager : ScrollAnimationPanel
{
}
