using UnityEngine;

public class PeopleMoveController : MonoBehaviour
{
}
