using UnityEngine;

public class JoystickHandler : MonoBehaviour
{
}
