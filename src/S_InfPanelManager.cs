using UnityEngine;

public class S_InfPanelManager : MonoBehaviour
{
}
