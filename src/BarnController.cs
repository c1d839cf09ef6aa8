using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's barn. When the defense task starts, the barn attackers come; each one killed counts
/// for the defense challenge and level task.
/// </summary>
public class BarnController : IInteract
{
    // the enemies (isAttackBarn) that come when the barn is attacked
    public List<EnemyController> attackers = new List<EnemyController>();

    int killEnemyNum;

    /// Where shells aimed at the barn go.
    public Vector3 AttackedPot
    {
        get { return collider.bounds.center; }
    }

    void Start()
    {
        ObjectLayerManager.gameObjects.Add(gameObject);
    }

    public void StartAttacked()
    {
        killEnemyNum = 0;
        for (int i = 0; i < attackers.Count; i++)
        {
            SimulatorWorldController.instance.lvEditor.ActiveEnemy(attackers[i]);
        }
    }

    public override void OnAttacked(Transform source, Vector3 dir, float strength, float damage, AttackEffect attackEffect)
    {
        TALSALIOUtil.AddEffect_World(gameObject, ResourceMgr.Instance().attackEffect_Prefab, AttackedPot);
        SoundManager.Instance().PlaySound3D(105, AttackedPot, 1f);
    }

    public void OnEnemyDie(EnemyController eC)
    {
        killEnemyNum++;
        GameInstance.Instance().AchMgr.CheckNewUnlock(9, 1);
        // The raider comes back after its refresh time, as the level's enemies do.
        SimulatorWorldController.instance.lvEditor.OnEnemyDie(null, eC);
        GameInstance.Instance().TaskMgr.challengeTaskMgr.CheckTaskProgress(CTVisitId.DEFENSE_BASE, 1);
        if (GameInstance.Instance().TaskMgr.lvTaskMgr.CheckLvTaskCompleted(LTVisitId.DEFENSE_BASE, 1))
        {
            SimulatorWorldController.instance.OnVictory();
        }
    }

    public int GetKillEnemyNum()
    {
        return killEnemyNum;
    }
}
