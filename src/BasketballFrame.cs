using UnityEngine;

public class BasketballFrame : MonoBehaviour
{
}
