using UnityEngine;

public class BullPlayerController : MonoBehaviour
{
}
