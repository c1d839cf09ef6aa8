using UnityEngine;

public class PlayUIManager : MonoBehaviour
{
}
