using UnityEngine;

public class NewDiaryPanelManager : ScrollAnimationPanel
{
}
