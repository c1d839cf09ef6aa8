using UnityEngine;

public class PatrolRoute : MonoBehaviour
{
}
