using UnityEngine;

public class PlaySceneMusicManager : MonoBehaviour
{
}
