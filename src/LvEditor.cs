using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level's enemies: each EnemyProperty under this object gets its Enemy record; a dead enemy
/// comes back after its refreshTime; the assassins come when the assassination task starts.
/// </summary>
public class LvEditor : MonoBehaviour
{
    // the boss enemies that come on StartAssassination
    public List<EnemyController> assassins = new List<EnemyController>();

    void Awake()
    {
        foreach (EnemyProperty property in GetComponentsInChildren<EnemyProperty>(true))
        {
            EnemyController eC = property.GetComponent<EnemyController>();
            if (eC != null)
            {
                eC.SetEnemy(new Enemy(property.id, property.lv));
            }
        }
    }

    public void OnEnemyDie(Enemy enemy, EnemyController eC)
    {
        EnemyProperty property = eC.GetComponent<EnemyProperty>();
        DelayEvent delayEvent = DelayEvent.Instance().pools.Obtain();
        delayEvent.delayTime = property.refreshTime;
        delayEvent.OnDelay = eC.OnRevive;
        SimulatorWorldController.instance.SceneDelayEventMgr.AddDelayEvent(delayEvent);
    }

    public void StartAssassination()
    {
        for (int i = 0; i < assassins.Count; i++)
        {
            ActiveEnemy(assassins[i]);
        }
    }

    /// Brings an enemy into play: a dead one revives, a waiting (inactive) one is switched on.
    public void ActiveEnemy(EnemyController eC)
    {
        if (eC.gameObject.active)
        {
            return;
        }
        if (eC.IsDied())
        {
            eC.OnRevive();
        }
        else
        {
            eC.gameObject.SetActiveRecursively(true);
        }
    }
}
