using UnityEngine;

public class RagdollController : MonoBehaviour
{
}
