/*
 * Each Update adds the frame time to stateTime, then picks the next state. IDLE, WALK and RUN
 * change only with the rigidbody's speed, while ALERT and ATTACK end on a timer. OnAlert, OnAttack
 * and OnDie are the outside triggers. DIE ends only through the controller's revive check. state,
 * stateTime and attacked hold all progress, and every ChangeState resets the timer and cross-fades
 * the animation on fBC.
 */
using UnityEngine;

/// <summary>
/// The arena bull's state machine (its controller moves it): idle, walk and run follow its speed;
/// alerted it roars, then charges; an attack lands on the player after ATTACK_HIT_TIME
/// (AttackPlayer); knocked down it lies as a ragdoll until it can get up.
/// </summary>
public class BullAI
{
    public enum State
    {
        IDLE,
        WALK,
        RUN,
        ALERT,
        ATTACK,
        DIE
    }

    /// <summary>
    /// These are seconds measured against stateTime, which restarts at each state change.
    /// </summary>
    public const float ALERT_TIME = 1f;
    public const float ATTACK_HIT_TIME = 0.3f;
    public const float ATTACK_TIME = 1f;
    // knocked down: the body lies at least this long
    public const float DIE_TIME = 2f;

    /// <summary>
    /// Both thresholds apply in both directions: a speed of 0.3 up to just under 4 means walk, and
    /// 4 or more means run. From IDLE at speed 5 the bull passes through WALK and reaches RUN on
    /// the next update.
    /// </summary>
    public float walk_Speed_Treshold = 0.3f;
    public float run_Speed_Treshold = 4f;

    FightBullController fBC;

    public AniName aniName;

    /// <summary>
    /// state starts as IDLE, the enum's first value, with stateTime 0.
    /// </summary>
    State state;
    float stateTime;
    bool attacked;

    public BullAI(int id, FightBullController fBC)
    {
        this.fBC = fBC;
        aniName.idle = "idle";
        aniName.walk = "walk";
        aniName.run = "run";
        aniName.attack = "attack_a";
        aniName.alert = "alert";
    }

    public void Update()
    {
        stateTime += Time.deltaTime;
        float speed = fBC.rigidbody.velocity.magnitude;
        switch (state)
        {
            case State.IDLE:
                if (speed >= walk_Speed_Treshold)
                {
                    ChangeState(State.WALK, aniName.walk);
                }
                break;
            case State.WALK:
                if (speed >= run_Speed_Treshold)
                {
                    ChangeState(State.RUN, aniName.run);
                }
                else if (speed < walk_Speed_Treshold)
                {
                    ChangeState(State.IDLE, aniName.idle);
                }
                break;
            case State.RUN:
                if (speed < run_Speed_Treshold)
                {
                    ChangeState(State.WALK, aniName.walk);
                }
                break;
            case State.ALERT:
                // After the roar the bull switches to RUN whatever its speed; if it is under 4,
                // the next update drops it back to WALK.
                if (stateTime >= ALERT_TIME)
                {
                    ChangeState(State.RUN, aniName.run);
                }
                break;
            case State.ATTACK:
                // attacked makes AttackPlayer fire once per attack, 0.3 s in, and the attack
                // returns to IDLE at 1 s.
                if (!attacked && stateTime >= ATTACK_HIT_TIME)
                {
                    attacked = true;
                    fBC.AttackPlayer();
                }
                if (stateTime >= ATTACK_TIME)
                {
                    ChangeState(State.IDLE, aniName.idle);
                }
                break;
            case State.DIE:
                // Getting up needs both 2 s down and fBC.CanRevie(). It sets state directly, so no
                // animation change is made here.
                if (stateTime >= DIE_TIME && fBC.CanRevie())
                {
                    fBC.OnRevive();
                    state = State.IDLE;
                    stateTime = 0;
                }
                break;
        }
    }

    void ChangeState(State newState, string clip)
    {
        state = newState;
        stateTime = 0;
        fBC.ChangeAnimation(clip, 0.2f);
    }

    public void OnAlert()
    {
        // A downed bull ignores alerts and attacks until it revives.
        if (state != State.DIE)
        {
            ChangeState(State.ALERT, aniName.alert);
        }
    }

    public void OnAttack()
    {
        if (state != State.DIE)
        {
            attacked = false;
            ChangeState(State.ATTACK, aniName.attack);
        }
    }

    public void OnDie()
    {
        // There is no animation change here. Calling it again while down restarts the 2 s
        // lie-down.
        state = State.DIE;
        stateTime = 0;
    }
}
