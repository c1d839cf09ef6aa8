using UnityEngine;

public class WorldController : MonoBehaviour
{
}
