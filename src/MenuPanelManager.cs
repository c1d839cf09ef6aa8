using UnityEngine;

public class MenuPanelManager : MonoBehaviour
{
}
