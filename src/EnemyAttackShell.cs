using UnityEngine;

public class EnemyAttackShell : MonoBehaviour
{
}
