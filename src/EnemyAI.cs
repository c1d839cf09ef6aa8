using UnityEngine;

/// <summary>
/// Names of a character's clips.
/// </summary>
public struct AniName
{
    public string idle;
    public string walk;
    public string run;
    public string escape;
    public string attack;
    public string alert;
    public string die;
    public string scare;
}

/// <summary>
/// An enemy's state machine. Standing, walking and running follow its speed; on top of that it
/// chases the target inside the alert radius (in its region, or a boss by its own check), attacks
/// it inside the attack radius and view field, goes back to its route or spawn when the target is
/// lost, and sleeps at its post while the player is out of its region. Knocked down it lies as a
/// ragdoll and gets up; killed it lies a while and then reports its death (OnDied).
/// </summary>
public class EnemyAI
{
    public enum State
    {
        IDLE,
        WALK,
        RUN,
        ATTACK,
        RAGDOLL,
        DIE
    }

    // attack: the blow lands after ATTACK_HIT_TIME, the next attack may start after ATTACK_TIME
    public const float ATTACK_HIT_TIME = 0.5f;
    public const float ATTACK_TIME = 1.5f;
    // knocked down: the body lies this long (and is not held) before getting up
    public const float RAGDOLL_TIME = 2f;
    // killed: the body lies this long before it goes and drops its loot
    public const float DIE_TIME = 2f;

    protected EnemyController eC;

    public AniName aniName;

    public bool isTargetInAlertRegion;
    public bool isTargetInAttackRegion;

    protected State state;
    float stateTime;
    bool isChasing;
    bool attacked;
    bool diedReported;

    public EnemyAI(EnemyController eC, int id)
    {
        this.eC = eC;
    }

    public virtual void InitAniName()
    {
        aniName.idle = "idle";
        aniName.walk = "walk";
        aniName.run = "run";
        aniName.attack = "attack";
    }

    public void Init()
    {
        InitAniName();
        eC.SetAnimationWrapMode(aniName.idle, WrapMode.Loop);
        eC.SetAnimationWrapMode(aniName.walk, WrapMode.Loop);
        eC.SetAnimationWrapMode(aniName.run, WrapMode.Loop);
        eC.SetAnimationWrapMode(aniName.attack, WrapMode.Once);
        OnIdle();
    }

    public void Update()
    {
        stateTime += Time.deltaTime;
        switch (state)
        {
            case State.DIE:
                Die_Excute();
                return;
            case State.RAGDOLL:
                Ragdoll_Excute();
                return;
            case State.ATTACK:
                Attack_Excute();
                return;
        }

        Think();

        switch (state)
        {
            case State.IDLE:
                Idle_Excute();
                break;
            case State.WALK:
                Walk_Excute();
                break;
            case State.RUN:
                Run_Excute();
                break;
        }
    }

    /// Chase, attack, go back or sleep.
    void Think()
    {
        bool alert = eC.isBoss ? eC.IsInBossAlerttRegion() : eC.IsTargetInRegion() && eC.IsTargetInAlertRegion();
        if (alert)
        {
            if (!isChasing)
            {
                isChasing = true;
                eC.StartMoveToTarget();
            }
            eC.MoveToTarget();
            if (isTargetInAttackRegion)
            {
                OnAttack();
            }
        }
        else if (isChasing)
        {
            isChasing = false;
            eC.OnBackStart();
        }
        else if (!eC.IsTargetInRegion() && !eC.IsMoving && !eC.IsPatrol())
        {
            eC.InvActive();
        }
    }

    float SpeedSqr
    {
        get { return eC.rigidbody.velocity.sqrMagnitude; }
    }

    void Idle_Excute()
    {
        if (SpeedSqr >= eC.walk_Speed_Treshold * eC.walk_Speed_Treshold)
        {
            OnWalk();
        }
    }

    public virtual void Walk_Excute()
    {
        if (SpeedSqr < eC.walk_Speed_Treshold * eC.walk_Speed_Treshold)
        {
            OnIdle();
        }
    }

    void Run_Excute()
    {
        if (SpeedSqr < eC.run_Speed_Treshold * eC.run_Speed_Treshold)
        {
            OnWalk();
        }
    }

    void Attack_Excute()
    {
        if (!attacked && stateTime >= ATTACK_HIT_TIME)
        {
            attacked = true;
            // the blow lands only on a target still in reach
            if (isTargetInAttackRegion)
            {
                eC.AttackPlayer();
            }
        }
        if (stateTime >= ATTACK_TIME)
        {
            OnIdle();
            GoOn();
        }
    }

    void Ragdoll_Excute()
    {
        if (eC.IsRagdoll)
        {
            if (stateTime >= RAGDOLL_TIME && !eC.IsJointByPlayer())
            {
                eC.OnCloseRagdoll();
            }
        }
        else if (!eC.IsGettingUp)
        {
            OnIdle();
            GoOn();
        }
    }

    void Die_Excute()
    {
        if (!diedReported && stateTime >= DIE_TIME)
        {
            diedReported = true;
            eC.OnDied();
        }
    }

    /// After an attack or a fall: chase on if the target is still there, else back to the post.
    void GoOn()
    {
        isChasing = false;
        eC.OnBackStart();
    }

    void ChangeState(State newState, string clip)
    {
        state = newState;
        stateTime = 0;
        eC.ChangeAnimation(clip, 0.2f);
    }

    public void OnIdle()
    {
        ChangeState(State.IDLE, aniName.idle);
    }

    public void OnWalk()
    {
        ChangeState(State.WALK, aniName.walk);
    }

    public void OnRun()
    {
        ChangeState(State.RUN, aniName.run);
    }

    void OnAttack()
    {
        eC.StopMove();
        eC.ClearAttackRecords();
        attacked = false;
        ChangeState(State.ATTACK, aniName.attack);
    }

    /// The body has become a ragdoll (knocked down, grabbed, bombed).
    public void OnRagdoll()
    {
        if (state == State.DIE)
        {
            return;
        }
        isChasing = false;
        state = State.RAGDOLL;
        stateTime = 0;
    }

    public void OnDie()
    {
        isChasing = false;
        diedReported = false;
        state = State.DIE;
        stateTime = 0;
    }

    public void OnRevive()
    {
        isChasing = false;
        isTargetInAlertRegion = isTargetInAttackRegion = false;
        OnIdle();
    }

    /// The end of a route (the way back): patrollers walk their route again.
    public void ArrviedTargetPot()
    {
        if (eC.IsPatrol())
        {
            eC.StartPatrol();
        }
    }
}
