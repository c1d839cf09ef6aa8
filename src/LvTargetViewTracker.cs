using UnityEngine;

public class LvTargetViewTracker : MonoBehaviour
{
}
