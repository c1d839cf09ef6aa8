using UnityEngine;

public class ScreenAdaptor : MonoBehaviour
{
}
