using UnityEngine;

public class DynamicBonusEffect : MonoBehaviour
{
}
