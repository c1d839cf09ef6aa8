using UnityEngine;

public class PlayerSetting : MonoBehaviour
{
}
