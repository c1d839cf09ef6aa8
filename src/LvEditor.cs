using UnityEngine;

public class LvEditor : MonoBehaviour
{
}
