using UnityEngine;

public class BarnController : MonoBehaviour
{
}
