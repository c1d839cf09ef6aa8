using UnityEngine;

public class WeaponItem : MonoBehaviour
{
}
