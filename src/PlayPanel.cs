using UnityEngine;

public class PlayPanel : MonoBehaviour
{
}
