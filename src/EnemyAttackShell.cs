using UnityEngine;

/// <summary>
/// What a remote enemy throws (pooled by ResourceMgr per shell id): it flies from the thrower to
/// the point it was aimed at; what it finds there (the player or the barn) is hit through the
/// thrower's HandleRemoteAttack. Then it goes back to its pool.
/// </summary>
public class EnemyAttackShell : MonoBehaviour
{
    // the pool (prefab) it belongs to
    public int id;
    public float speed = 15f;
    // it hits what lies this close to the point where it lands
    public float hitRadius = 0.5f;

    EnemyController eC;
    Vector3 targetPot;

    public void IReset()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void Shot(EnemyController eC, Vector3 targetPot)
    {
        this.eC = eC;
        this.targetPot = targetPot;
        transform.position = eC.attackPotTf != null ? eC.attackPotTf.position : eC.ActualCenter;
        gameObject.SetActiveRecursively(true);
    }

    void Update()
    {
        if (GameInstance.Instance().IsPause())
        {
            return;
        }
        Vector3 v = targetPot - transform.position;
        float step = speed * Time.deltaTime;
        if (v.magnitude > step)
        {
            transform.position += v.normalized * step;
            return;
        }
        transform.position = targetPot;
        Transform target = GetHitTarget();
        if (target != null)
        {
            eC.HandleRemoteAttack(target);
        }
        IReset();
        ResourceMgr.Instance().m_EnemyAttackShell_Pools[id].Free(this);
    }

    Transform GetHitTarget()
    {
        SimulatorWorldController swc = SimulatorWorldController.instance;
        if (IsHit(swc.BPC))
        {
            return swc.BPC.transform;
        }
        if (swc.barnController != null && IsHit(swc.barnController))
        {
            return swc.barnController.transform;
        }
        return null;
    }

    bool IsHit(Component target)
    {
        Vector3 pot = transform.position;
        return (target.collider.bounds.ClosestPoint(pot) - pot).sqrMagnitude <= hitRadius * hitRadius;
    }
}
