using UnityEngine;

public class MainPanelManager : MonoBehaviour
{
}
