using UnityEngine;

public class EndlessResultManagerPanel : AnimationPanel
{
}
