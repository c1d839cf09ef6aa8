using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Passes hits between the play world's objects (each to the target's IInteract) and reports what
/// happens in the world (the arena fight, a new day, a finished task or mission).
/// </summary>
public class InteractHandlerMananger
{
    public InteractHandlerMananger(SimulatorWorldController swc)
    {
    }

    public void Init()
    {
    }

    public void OnInteract(string name, InteractAction action)
    {
        OnInteract(name, action, string.Empty);
    }

    public void OnInteract(string name, InteractAction action, string msg)
    {
        Debug.Log(("interact: " + name + " " + action + msg).Trim());
        if (action == InteractAction.FIGHT)
        {
            MainPanelManager.Instance().dynamicTipWidget.AddTip(UISpriteName.MISSION_TYPE_ICON, msg.Trim());
        }
        if (action == InteractAction.NEWDAY)
        {
            GameInstance.Instance().TaskMgr.challengeTaskMgr.CheckSpecialDayTaskFaild();
        }
    }

    /// Strength (push) of a hit from its damage.
    public static float GetStrength(float damage, float strengthFactor)
    {
        return damage * strengthFactor;
    }

    /// The attacker hits target: the attacker decides how, by the kind of object hit.
    public void Attack(IInteract attacker, Transform source, Transform target, float strength, float damage)
    {
        attacker.AttackObject(GetObjectType(target), target, strength, damage);
    }

    /// A body made of parts (people, bulls, enemies): the hit goes once per attack to its IInteract.
    public void AttackComplexObject(string name, Transform source, Transform target, Vector3 dir, float strength, float damage, AttackEffect attackEffect, List<GameObject> onceAttackedObjects)
    {
        IInteract interact = FindInParents<IInteract>(target);
        if (interact == null || onceAttackedObjects.Contains(interact.gameObject))
        {
            return;
        }
        onceAttackedObjects.Add(interact.gameObject);
        interact.OnAttacked(source, dir, strength, damage, attackEffect);
        if (attackEffect == AttackEffect.KNOCK_DOWN && GetObjectType(target) == MainInteractObjectType.PEOPLE)
        {
            GameInstance.Instance().TaskMgr.challengeTaskMgr.CheckTaskProgress(CTVisitId.DANCE_WITH_HUMAN, 1);
        }
    }

    public void AttackBarn(string name, Transform source, Transform target, Vector3 dir, float strength, float damage, AttackEffect attackEffect, List<GameObject> onceAttackedObjects)
    {
        AttackComplexObject(name, source, target, dir, strength, damage, attackEffect, onceAttackedObjects);
    }

    /// Cars, gas buckets and bombs blow up where they are and fly off.
    public void AttackBomb(Transform target, Vector3 dir, float strength)
    {
        TALSALIOUtil.AddEffect_World(target.gameObject, ResourceMgr.Instance().bomb_Prefab, target.position);
        MainInteractObjectType type = GetObjectType(target);
        if (type != MainInteractObjectType.BOMB)
        {
            GameInstance.Instance().TaskMgr.challengeTaskMgr.CheckTaskProgress(type == MainInteractObjectType.CAR ? CTVisitId.TRAFFIC_ACCIDENT : CTVisitId.GAS_STATION_EVENT, 1);
        }
        AttackSimpleObject(target, dir + Vector3.up, strength);
    }

    /// Any other object is pushed along the hit.
    public void AttackSimpleObject(Transform target, Vector3 dir, float strength)
    {
        Rigidbody body = FindInParents<Rigidbody>(target);
        if (body != null)
        {
            body.velocity += dir.normalized * strength;
            GameInstance.Instance().TaskMgr.challengeTaskMgr.CheckTaskProgress(CTVisitId.TROUBLE_CAUSER, 1);
        }
    }

    public static MainInteractObjectType GetObjectType(Transform target)
    {
        if (FindInParents<BullPlayerController>(target) != null)
        {
            return MainInteractObjectType.BULL;
        }
        if (FindInParents<EnemyController>(target) != null)
        {
            return MainInteractObjectType.ENEMY;
        }
        if (FindInParents<FightBullController>(target) != null)
        {
            return MainInteractObjectType.FIGHTBULL;
        }
        if (FindInParents<BarnController>(target) != null)
        {
            return MainInteractObjectType.BARN;
        }
        if (FindInParents<PeopleController>(target) != null)
        {
            return MainInteractObjectType.PEOPLE;
        }
        switch (TALSALIOUtil.GetTrueName(target.name))
        {
            case "Car":
                return MainInteractObjectType.CAR;
            case "GasBucket":
                return MainInteractObjectType.GASBUCKET;
            case "Bomb":
                return MainInteractObjectType.BOMB;
        }
        return MainInteractObjectType.OTHER;
    }

    static T FindInParents<T>(Transform tf) where T : Component
    {
        for (; tf != null; tf = tf.parent)
        {
            T t = tf.GetComponent<T>();
            if (t != null)
            {
                return t;
            }
        }
        return null;
    }
}
