using UnityEngine;

public class TutorialPanelManager : MonoBehaviour
{
}
