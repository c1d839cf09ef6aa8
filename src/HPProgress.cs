using UnityEngine;

public class HPProgress : MonoBehaviour
{
}
