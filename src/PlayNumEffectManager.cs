using UnityEngine;

public class PlayNumEffectManager : MonoBehaviour
{
}
