using UnityEngine;

public class EnemyData
{
}
