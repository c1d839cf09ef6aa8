/*
 * Carries out the player bull's button actions and takes its hits. Attack and tongue pick one
 * target with FindTarget, the weapon scans every IInteract in front, and hits go through the
 * shared InteractHandlerMananger while counts go to challenge tasks and achievements.
 * moveDirection, jumpVelocity and the jump flag are stored here but moved each frame by
 * BullPlayer. The tongue keeps a SpringJoint on the grabbed body whose connectedBody points back
 * at this bull. Hits lower HP in the running data and refresh the play panel, and Awake's start
 * pose is what OnResetPosition restores.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The bull the player plays: the button actions, damage taken, food and rewards.
/// </summary>
public class BullPlayerController : IInteract
{
    /// <summary>
    /// Marker for weaponType: while it holds, OnWeapAttack returns at once.
    /// </summary>
    public const int NO_WEAPON = -1;
    // weapon hits on aliens from this far count as long-range shots
    public const float LONG_RANGE = 6f;

    // set by JoystickHandler, used by BullPlayer
    [System.NonSerialized]
    public Vector3 moveDirection;
    /// <summary>
    /// Vertical speed in units per second: OnJump sets it to jumpSpeed and BullPlayer takes gravity
    /// off it each frame until the bull lands.
    /// </summary>
    [System.NonSerialized]
    public float jumpVelocity;

    /// <summary>
    /// Set by OnJump and cleared by BullPlayer on landing or by OnResetPosition; BullPlayer reads
    /// it to decide whether to apply jumpVelocity.
    /// </summary>
    bool isJumping;
    /// <summary>
    /// Taken from the start height in Awake and never changed, so every landing snaps to that
    /// height wherever the bull has walked.
    /// </summary>
    float groundY;
    Vector3 startPot;
    Quaternion startRotation;

    int weaponType = NO_WEAPON;
    /// <summary>
    /// Chosen by each attack (NONE for OnAttack, BOMB_UP for OnWeapAttack) and read by AttackObject
    /// for enemies; onceAttackedObjects is emptied at the start of each attack and handed to
    /// AttackComplexObject.
    /// </summary>
    AttackEffect hitEffect = AttackEffect.NONE;
    List<GameObject> onceAttackedObjects = new List<GameObject>();

    /// <summary>
    /// Null when nothing is held; the joint sits on the grabbed body, not on the bull.
    /// </summary>
    SpringJoint tongueJoint;

    public Vector3 ActualPot
    {
        get { return transform.position; }
    }

    /// The player when play runs and it stands within dst of pot (what pick-ups wait for), else null.
    public static BullPlayerController Within(Vector3 pot, float dst)
    {
        BullPlayerController bPC = SimulatorWorldController.instance.BPC;
        // Null also while paused. The test is strict: with dst 2 and the bull exactly 2 away, 4 >=
        // 4 gives null.
        if (GameInstance.Instance().IsPause() || bPC == null || (bPC.ActualPot - pot).sqrMagnitude >= dst * dst)
        {
            return null;
        }
        return bPC;
    }

    public Vector3 ActualCenter
    {
        // Falls back to the pivot when there is no collider.
        get { return collider != null ? collider.bounds.center : transform.position; }
    }

    public bool IsJumping
    {
        get { return isJumping; }
        set { isJumping = value; }
    }

    public float GroundY
    {
        get { return groundY; }
    }

    /// The body held on the tongue, or null.
    public Rigidbody GrabbedBody
    {
        // Needs both the joint and its link to the bull; the Rigidbody returned is the one on the
        // joint's own object, the held body.
        get { return tongueJoint != null && tongueJoint.connectedBody != null ? tongueJoint.GetComponent<Rigidbody>() : null; }
    }

    static ChallengeTaskManager Ctm
    {
        get { return GameInstance.Instance().TaskMgr.challengeTaskMgr; }
    }

    PlayerSetting Setting
    {
        get { return SimulatorWorldController.playerSetting; }
    }

    void Awake()
    {
        startPot = transform.position;
        startRotation = transform.rotation;
        groundY = startPot.y;
    }

    // The saved weapon is carried if the bull has it.
    void Start()
    {
        // A negative saved id is clamped to 0 before indexing, and the weapon is only carried when
        // it is both equipped and owned.
        Weapon weapon = GameInstance.Instance().BackpackMgr.weapons[Mathf.Max(GameData.Instance().depotData.equipedWeaponId, 0)];
        if (weapon.IsEquiped && weapon.IsHave)
        {
            EquipWeapon(weapon.Type);
        }
    }

    #region buttons

    /// Hits the nearest interactable in front within the attack radius.
    public void OnAttack()
    {
        // Only targets in front count for a melee hit.
        IInteract target = FindTarget(Setting.attackRadius, true);
        if (target == null)
        {
            return;
        }
        // Reset per attack because AttackObject reads both while this hit is handled.
        onceAttackedObjects.Clear();
        hitEffect = AttackEffect.NONE;
        float damage = Setting.attackDamage;
        SimulatorWorldController.instance.IHM.Attack(this, transform, target.transform, InteractHandlerMananger.GetStrength(damage, Setting.strengthFactor), damage);
    }

    public void OnJump()
    {
        // No jumping again in the air.
        if (isJumping)
        {
            return;
        }
        isJumping = true;
        jumpVelocity = Setting.jumpSpeed;
        GameInstance.Instance().AchMgr.CheckNewUnlock(8, 1);
    }

    /// Grabs the nearest interactable within reach; a second press lets it go.
    public void OnTongue()
    {
        // Second press: a release near the basketball frame also counts the frame's task, and
        // every release counts FLING_COW.
        if (GrabbedBody != null)
        {
            ChallengeObject frame = SimulatorWorldController.instance.BasketballFrame;
            if (frame != null && frame.Near(GrabbedBody.transform.position))
            {
                frame.Use();
            }
            Ctm.CheckTaskProgress(CTVisitId.FLING_COW, 1);
            // The link is cut before the reference is dropped; the joint stays on the body and is
            // reused by GetComponent on the next grab.
            tongueJoint.connectedBody = null;
            tongueJoint = null;
            return;
        }
        // Grabbing looks all round the bull, not only in front.
        IInteract target = FindTarget(Setting.tongueRadius, false);
        if (target == null)
        {
            return;
        }
        // The target may refuse by returning null, and then nothing is held.
        Rigidbody body = target.OnGrabed();
        if (body == null)
        {
            return;
        }
        tongueJoint = body.GetComponent<SpringJoint>();
        if (tongueJoint == null)
        {
            tongueJoint = body.gameObject.AddComponent<SpringJoint>();
        }
        // Links the body to the bull's own Rigidbody, which is what makes it held.
        tongueJoint.connectedBody = rigidbody;
        GameInstance.Instance().AchMgr.CheckNewUnlock(3, 1);
    }

    /// Fires the equipped weapon: every interactable in front within its range is blown up.
    public void OnWeapAttack()
    {
        if (weaponType == NO_WEAPON)
        {
            return;
        }
        SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.ShowOuter(TalkingManager.WEAPON_MKB + weaponType);
        onceAttackedObjects.Clear();
        hitEffect = AttackEffect.BOMB_UP;
        float damage = Setting.weaponDamage;
        float strength = InteractHandlerMananger.GetStrength(damage, Setting.strengthFactor);
        // Hits every target in front within weaponRadius, not just the nearest. Each enemy hit
        // counts BECOME_SHOOTER; the range check is in 3D, so an enemy 7 away gives 49 >= 36 and
        // also counts LONG_RANGE_SHOOTER.
        foreach (IInteract target in Object.FindObjectsOfType<IInteract>())
        {
            if (target != this && IsInFront(target, Setting.weaponRadius))
            {
                SimulatorWorldController.instance.IHM.Attack(this, transform, target.transform, strength, damage);
                if (target is EnemyController)
                {
                    Ctm.CheckTaskProgress(CTVisitId.BECOME_SHOOTER, 1);
                    if ((target.transform.position - transform.position).sqrMagnitude >= LONG_RANGE * LONG_RANGE)
                    {
                        Ctm.CheckTaskProgress(CTVisitId.LONG_RANGE_SHOOTER, 1);
                    }
                }
            }
        }
    }

    /// Eats a hamburger if there is one left.
    public void OnFood()
    {
        if (GameData.Instance().permanentData.hamburger <= 0)
        {
            return;
        }
        GameData.Instance().permanentData.hamburger--;
        GameInstance.Instance().AchMgr.CheckNewUnlock(4, 1);
        // Both values are added and clamped to 0..1, so 0.9 HP plus 0.3 ends at 1.
        AddHpAndHunger_ByPercent(Setting.hamburgerHpPercent, Setting.hamburgerHungerPercent);
        SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.ShowOuter(TalkingManager.EAT_FOOD);
    }

    public void OnResetPosition()
    {
        transform.position = startPot;
        transform.rotation = startRotation;
        // Cleared so BullPlayer stops walking; jumpVelocity is left as it is because OnJump sets
        // it again before any jump.
        moveDirection = Vector3.zero;
        isJumping = false;
    }

    #endregion

    public void OnDie()
    {
        SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.ShowOuter(TalkingManager.DIE);
        SimulatorWorldController.instance.OnBullDied();
    }

    public void EquipWeapon(int weaponType)
    {
        this.weaponType = weaponType;
    }

    /// A finished challenge task: its gains come after the delay (ChallengeTaskManager.RewardDelay).
    public void Reward(MTask task, float delay)
    {
        // The event comes from the shared pool and its delegate runs once the scene's
        // DelayEventManager has counted down delay seconds.
        DelayEvent delayEvent = DelayEvent.Instance().pools.Obtain();
        delayEvent.delayTime = delay;
        delayEvent.OnDelay = delegate { GameInstance.Instance().TaskMgr.challengeTaskMgr.RewardDelay(delay); };
        SimulatorWorldController.instance.SceneDelayEventMgr.AddDelayEvent(delayEvent);
    }

    public void AddHpAndHunger_ByPercent(float hpPercent, float hungerPercent)
    {
        GRunningData rData = GameData.Instance().gRunningData;
        // Clamped so the values stay in 0..1 whatever the percentages.
        rData.hpPercent = Mathf.Clamp01(rData.hpPercent + hpPercent);
        rData.hungerPercent = Mathf.Clamp01(rData.hungerPercent + hungerPercent);
        PlayPanel.Instance().UpdateUI_HpAndHunger();
    }

    #region interact

    public override void AttackObject(MainInteractObjectType objectType, Transform target, float strength, float damage)
    {
        InteractHandlerMananger iHM = SimulatorWorldController.instance.IHM;
        Vector3 dir = target.position - transform.position;
        // Only a downward component is flattened, so a target below is pushed level while one
        // above still gets an upward push.
        if (dir.y < 0)
        {
            dir.y = 0;
        }
        switch (objectType)
        {
            case MainInteractObjectType.PEOPLE:
            case MainInteractObjectType.ENEMY:
            case MainInteractObjectType.FIGHTBULL:
                // Enemies get this attack's hitEffect; people and the arena bull are always
                // knocked down.
                iHM.AttackComplexObject(target.name, transform, target, dir, strength, damage,
                    objectType == MainInteractObjectType.ENEMY ? hitEffect : AttackEffect.KNOCK_DOWN, onceAttackedObjects);
                break;
            case MainInteractObjectType.CAR:
            case MainInteractObjectType.GASBUCKET:
            case MainInteractObjectType.BOMB:
                iHM.AttackBomb(target, dir, strength);
                break;
            case MainInteractObjectType.OTHER:
                iHM.AttackSimpleObject(target, dir, strength);
                break;
            // the player does not hit itself or its own barn
        }
    }

    /// Hits from enemies and the arena bull take HP (damage in HP points of PlayerSetting.maxHp).
    public override void OnAttacked(Transform source, Vector3 dir, float strength, float damage, AttackEffect attackEffect)
    {
        // the old touch UI's unbeatable button makes hits harmless for a while
        PlayerController playerController = GetComponent<PlayerController>();
        // Returns before any HP loss or push.
        if (playerController != null && playerController.IsUnbeatable)
        {
            return;
        }
        if (damage > 0)
        {
            // Damage as a fraction of maxHp: 10 damage with maxHp 200 takes 0.05.
            GameData.Instance().gRunningData.ReduceHp_ByPercent(damage / Setting.maxHp);
            PlayPanel.Instance().UpdateUI_HpAndHunger();
        }
        // A knockdown pushes the bull away from the hitter.
        if (attackEffect == AttackEffect.KNOCK_DOWN)
        {
            dir.y = 0;
            // Moves the transform straight by strength units on the flat; a vertical-only dir
            // normalizes to zero and does not move it.
            transform.position += dir.normalized * strength;
        }
    }

    #endregion

    /// <summary>
    /// Starts with radius squared as the best, so only targets within radius qualify; because of
    /// &lt;=, a later target at the same distance replaces the earlier one. Distance here is 3D,
    /// the in-front test is flat.
    /// </summary>
    IInteract FindTarget(float radius, bool inFront)
    {
        IInteract nearest = null;
        float nearestSqr = radius * radius;
        foreach (IInteract target in Object.FindObjectsOfType<IInteract>())
        {
            if (target == this || (inFront && !IsInFront(target, radius)))
            {
                continue;
            }
            float sqr = (target.transform.position - transform.position).sqrMagnitude;
            if (sqr <= nearestSqr)
            {
                nearest = target;
                nearestSqr = sqr;
            }
        }
        return nearest;
    }

    bool IsInFront(IInteract target, float radius)
    {
        Vector3 v = target.transform.position - transform.position;
        // Height is ignored, so a target above or below still counts if it is near on the ground
        // plane.
        v.y = 0;
        return v.sqrMagnitude <= radius * radius && TALSALIOUtil.IsInViewFeild(transform.forward, v, 120f);
    }
}
