using UnityEngine;

public class EnemyDropRateData
{
}
