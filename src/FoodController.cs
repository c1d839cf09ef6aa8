using UnityEngine;

public class FoodController : MonoBehaviour
{
}
