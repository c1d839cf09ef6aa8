/*
 * Runs a ring fight against a bull that stays inside a circle around its spawn point and chases
 * and charges the bull player once the player enters. Each time the bull itself leaves the circle,
 * a failure is counted; after five seconds the bull is reset to the center. When failTimes reaches
 * maxFailTimes, the fight ends and the bull is deactivated. Update chooses the movement direction
 * and speed, and FixedUpdate turns them into forces on the rigidbody. Each failure raises the
 * force and speed factors.
 */
using UnityEngine;

public class FightBullController : IInteract
{
	public Animation pAnimation;
	
	Vector3 rangeCenterPot;
	public Vector3 RangeCenterPot {
		get {
			return rangeCenterPot;
		}
	}

	/// <summary>
	/// Ring radius on the XZ plane. The alert radius and the player's entry test both use one unit
	/// less.
	/// </summary>
	public float rangeRadius = 20;
	public int maxFailTimes = 5;
	
	public float forceAddFactor = 0.2f;
	public float speedAddFactor = 0.2f;
	float forceFactorInit = 0.8f;
	float speedFactorInit = 0.8f;
	float forceFactor = 1f;
	float speedFactor = 1f;
		
	int failTimes;
	bool isOver;
	bool isFail;
	
	BullAI bullAI;
	
	/// <summary>
	/// Seconds after a charge before another charge can start.
	/// </summary>
	float attackSpanTime = 2;
	
	/// <summary>
	/// Distance at which the bull charges the player, and distance at which it counts as back at
	/// the ring center.
	/// </summary>
	float toTargetMaxDst = 2;
	float toRangeCenterMaxDst = 1;
	
	RagdollController rC;
	/// <summary>
	/// Seconds since the last failure, reset when that failure is recorded.
	/// </summary>
	float deayTime;
	
	public float walkingSpeed = 5;
	float alertRadius;
	
	float dst2Center;
	
	bool bPlayerInRange;
	int enterTimes;

	#region ---- interface ----

	public Rigidbody JointRigdbody {
		get {
			return rC.rootTf.rigidbody;
		}
	}
	
	public Rigidbody RagdollRigidbody {
		get {
			return rC.rootTf.rigidbody;
		}
	}
	
	public GameObject InteractGameObject {
		get {
			return rC.rootTf.gameObject;
		}
	}

	public bool IsRagdoll {
		get {
			return rC.IsRagdoll;
		}
	}

	public Vector3 ActualPot {
		get {
			if (IsRagdoll) {
				// While ragdolled, position and center come from the ragdoll root instead of this
				// transform.
				return rC.rootTf.renderer.bounds.center;
			} else {
				return transform.position;
			}
		}
	}
	
	public Vector3 ActualCenter {
		get {
			if (IsRagdoll) {
				return rC.rootTf.renderer.collider.bounds.center;
			} else {
				return collider.bounds.center;
			}
		}
	}
	
	public bool IsJointByPlayer ()
	{
		// Counts as held when the ragdoll root has a SpringJoint with a connected body.
		SpringJoint springJoint = JointRigdbody.GetComponent<SpringJoint> ();
		
		if (springJoint == null) {
			return false;
		}
		
		if (springJoint.connectedBody == null) {
			return false;
		}
		
		return true;
	}

	public void AddBigForceOnRagoll (Vector3 dir)
	{
		rC.AddFroceOnRagdoll (dir * 50, ForceMode.VelocityChange);
	}

	#endregion

	#region ---- monobehaiver methods ----

	void Awake ()
	{
		// The ring is centered wherever the bull is placed when it loads.
		rangeCenterPot = transform.position;
		
		failTimes = 0;
		isOver = false;
		isFail = false;
		
		alertRadius = rangeRadius - 1;
		
		bullAI = new BullAI (0, this);
		
		InitAnimation ();		
	}

	void Start ()
	{
		rC = GetComponentInChildren<RagdollController> ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (GameInstance.Instance ().IsPause ()) {
			return;
		} 
		
		// Once over, the fight logic stops for good; only Restart clears isOver.
		if (isOver) {
			return;
		}
		
		Update_Fight ();
	}
	
	

	void FixedUpdate ()
	{
		// paused, it stands as it does in Update
		if (GameInstance.Instance ().IsPause ()) {
			// While paused, velocities are zeroed each physics step so the body doesn't drift.
			rigidbody.velocity = rigidbody.angularVelocity = Vector3.zero;
			return;
		}
		UpdateDriveForce ();
	}
	
	#endregion 

/** ------fight------ **/
	 
	void Update_Fight ()
	{
		if (isFail) {
			// While failed, the bull only counts time, and after 5 seconds Perpare puts it back.
			deayTime += Time.deltaTime;
			
			if (deayTime > 5f) {
				Perpare ();
			}
			
		} else {
			// Leaving the ring on the XZ plane is a failure, whether the bull walks out or is
			// knocked out.
			isFail = !IsInRange (ActualPot, rangeRadius);

			if (isFail) {
				Fail ();
				deayTime = 0;
			}
			
			// The player-range flag feeds UpdateMove, which may start a charge that
			// UpdateAttackTime then times.
			CheckBPlyaerInRange ();
			UpdateMove ();
			UpdateAttackTime ();
			bullAI.Update ();
		}
	}
	
	void Perpare ()
	{
		if (IsRagdoll) {
			OnRevive ();
		}
		
		// Snaps back to the ring center and clears the charge cooldown.
		transform.position = rangeCenterPot;
		isFail = false;
		attacked = false;
		
		Debug.Log ("prepare");
	}
	
	void Fail ()
	{			
		// The failure that reaches maxFailTimes ends the fight. Otherwise the next turn is
		// announced, so after the first failure the message reads TURN 2.
		failTimes++;
		if (failTimes >= maxFailTimes) {
			Over ();
		} else {
			SimulatorWorldController.instance.IHM.OnInteract (name, InteractAction.FIGHT, " TURN " + (failTimes + 1));
		}
		
		// Achievement, task and dialog progress update on every failure, including the final one.
		GameInstance.Instance().AchMgr.CheckNewUnlock(1,1);
		GameInstance.Instance().TaskMgr.challengeTaskMgr.CheckTaskProgress(14,1);
		SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.ShowOuter(14);
		
		if( GameInstance.Instance().TaskMgr.lvTaskMgr.CheckLvTaskCompleted(4,1) ){
			SimulatorWorldController.instance.OnVictory();
		}
	}
	
	void Over ()
	{
		isOver = true;
		
		gameObject.SetActiveRecursively (false);

		SimulatorWorldController.instance.IHM.OnInteract (name, InteractAction.FIGHT, " VICTORY");
	}
	
	void Restart ()
	{
		isOver = false;
		failTimes = 0;
		
		Perpare ();
	}
	
	void UpdateFactor ()
	{
		// Both factors grow linearly with failTimes. With an add factor of 0.2, no failures give
		// 0.8, two give 0.8 × 1.4 = 1.12, and four give 1.44.
		forceFactor = forceFactorInit * (1f + forceAddFactor * failTimes);
		speedFactor = speedFactorInit * (1f + speedAddFactor * failTimes);
	}
	
	bool IsInRange (Vector3 pot, float raduis)
	{
		Vector3 dV = RangeCenterPot - pot;
		// Horizontal distance only; height is ignored.
		if (dV.x * dV.x + dV.z * dV.z < raduis * raduis) {
			return true;
		}
		
		return false;
	}
	
	bool IsOutAlertRange ()
	{
		Vector3 dV = RangeCenterPot - ActualPot;
		dV.y = 0;
		// Also caches the horizontal distance in dst2Center for ComputeSpeed.
		dst2Center = dV.magnitude;
		
		if (dst2Center > alertRadius) {
			return true;
		}
		
		return false;
	}
	
	public bool BPlayerInRange {
		get {
			return bPlayerInRange;
		}
	}
	
	void CheckBPlyaerInRange ()
	{
		BullPlayerController bP = SimulatorWorldController.instance.BPC;
		if (bP == null) {
			return;
		}
		
		// The player counts as in range one unit inside the ring edge.
		bool bInRange = IsInRange (bP.ActualPot, rangeRadius - 1f);
		
		// Only the transition into range alerts the AI; staying inside does nothing more.
		if (!bPlayerInRange && bInRange) {
			BPlayerEnter ();
		}
		
		bPlayerInRange = bInRange;
	}
	
	void BPlayerEnter ()
	{
		bullAI.OnAlert ();
		
		enterTimes++;
		
		// The start message and alert sound play on the first entry only, while later entries just
		// alert the AI.
		if (enterTimes == 1) {
			SimulatorWorldController.instance.IHM.OnInteract (name, InteractAction.FIGHT, " START");
			
			//sound alert
			SoundManager.Instance ().PlaySound2D (12, 1f);
		}
	}

	#region ---- state methods ----

	public void ChangeAnimation (string name, float fadeTime)
	{
		pAnimation.CrossFade (name, fadeTime);
	}
	
	public void SetAnimationSpeed (string name, float speed)
	{
		pAnimation [name].speed = speed;
	}

	#endregion

	/** --- attack ---   **/
	
	void OnAttacked ()
	{
		
	}
	
	bool attacked;
	float attackTime;
	
	void UpdateAttackTime ()
	{
		// The attacked flag blocks new charges until attackSpanTime seconds have passed.
		if (attacked) {
			attackTime += Time.deltaTime;
			
			if (attackTime > attackSpanTime) {
				attacked = false;
			}
		}
	}
	
	void OnAttack ()
	{
		attacked = true;
		attackTime = 0;
		
		bullAI.OnAttack ();
	}

	public void AttackPlayer ()
	{
		// Knocks the player down with forceFactor as the strength and zero damage.
		SimulatorWorldController.instance.BPC.OnAttacked (transform, transform.forward, forceFactor, 0, AttackEffect.KNOCK_DOWN);
		SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.ShowOuter(15);
	}

	/**
	 *  monster : ---- start ---------
	 **/
	
	float factor = 1f;
	float turningSmoothing = 0.03f;
	float walkingSnappyness = 5;
	
	Vector3 targetPot;
	Vector3 targetVector;
	
	/// The direction the person will try to move in.
	Vector3 movementDirection;
	
	/// Where the player should face.
	Vector3 facingDirection;
	
	// The speed when walking
	float speed;
	
	float rotate;
	float rotationAngle;
	
	Vector3 targetVelocity;
	Vector3 deltaVelocity;
	
	//monster update methods
	void Move2Target ()
	{		
		ComputeSpeed (true);
		
		targetPot = SimulatorWorldController.instance.BPC.ActualPot;

		targetVector = targetPot - ActualPot;
		targetVector.y = 0;
		
		// An attack needs the player within 2 units and inside the bull's 100 degree view field.
		if (targetVector.sqrMagnitude < toTargetMaxDst * toTargetMaxDst
		    && TALSALIOUtil.IsInViewFeild (transform.forward, targetVector, 100)) {
			
			if (!attacked) {
				OnAttack ();
			}
			
			// Stops inside charge distance whether or not a new charge started this frame.
			StopMove ();

		} else {
			Move ();
		}
		
	}
	
	void Move2RangeCenter ()
	{
		ComputeSpeed (false);
		
		targetPot = RangeCenterPot;

		targetVector = targetPot - ActualPot;
		targetVector.y = 0;
		
		// With toRangeCenterMaxDst at 1, the bull stops within 1 unit of the center.
		if (targetVector.magnitude < toRangeCenterMaxDst * toRangeCenterMaxDst) {
			StopMove ();
		} else {
			Move ();
		}		
	}
	
	void ComputeSpeed (bool toTarget)
	{
		UpdateFactor ();

		if (toTarget) {
			// Chasing drops to half speed past two units short of the alert edge. For example,
			// with alertRadius 19 that happens beyond 17.
			if (dst2Center > alertRadius - 2) {
				speed = walkingSpeed * 0.5f * speedFactor;
			} else {
				speed = walkingSpeed * speedFactor;
			}
			
		} else {
			// Returning drops to half speed within 1 unit of the center.
			if (dst2Center < 1) {
				speed = walkingSpeed * 0.5f * speedFactor;
			} else {
				speed = walkingSpeed * speedFactor;
			}
		}
	}
	
	void StopMove ()
	{
		movementDirection = Vector3.zero;
		facingDirection = Vector3.zero;
	}

	void Move ()
	{
		// Clamped to length 1, so speed from ComputeSpeed is the top speed and shorter offsets
		// yield a smaller target velocity.
		if (targetVector.sqrMagnitude > 1) {
			targetVector.Normalize ();
		}

		movementDirection = targetVector;
		facingDirection = targetVector;
	}
	
	void UpdateMove ()
	{
		bool isOutRange = IsOutAlertRange ();
		// Chases only while the player is in range and the bull is within the alert radius;
		// otherwise it heads back to the center.
		if (bPlayerInRange && !isOutRange) {
			Move2Target ();
		} else {
			Move2RangeCenter ();
		}
	}
	
	void InitAnimation ()
	{
		// Movement clips loop, while alert and attack play once.
		pAnimation [bullAI.aniName.idle].wrapMode = WrapMode.Loop;
		pAnimation [bullAI.aniName.walk].wrapMode = WrapMode.Loop;
		pAnimation [bullAI.aniName.run].wrapMode = WrapMode.Loop;
		pAnimation [bullAI.aniName.alert].wrapMode = WrapMode.Once;
		pAnimation [bullAI.aniName.attack].wrapMode = WrapMode.Once;
	}
	
	
	public void OnDie(){
		// Dying here only ragdolls the bull; the fight ends only through failures.
		rC.OpenRagdoll ();
		
		bullAI.OnDie ();
		
		Debug.Log ("on die");
		
		//sound
		SoundManager.Instance ().PlaySound3D (105, ActualCenter, 1f);
	}
	
	public void OnRevive(){
		// Blends back to a fixed idle clip name.
		rC.CloseRagdoll ("idle", 1f);
		
		attacked = false;
	}
	
	public bool CanRevie()
	{
		// Not while held by a spring joint, and while ragdolled only once the root's speed drops
		// below 0.25.
		if (IsJointByPlayer ()) {
			return false;
		}
		
		if (rC.IsRagdoll) {
			return rC.rootTf.rigidbody.velocity.magnitude < 0.25f;
		}
		
		return true;
	}


	void UpdateDriveForce ()
	{
		// Kinematic bodies get no drive force.
		if (rigidbody.isKinematic) {
			return;
		}
		
		Vector3 facing = facingDirection;
		
		// Adjustment for a smoother rotation at the end of the race.
		if (facing == Vector3.zero) {
			rotate = 0;
			rigidbody.angularVelocity = Vector3.zero;
		} else {
			// a percepted angle around Vector3.Up between
			// our current facing direction and the target.
			rotate = rotationAngle = MathUtil.AngleAroundAxis (transform.forward, facing, Vector3.up);
			
			// Assure that we are moving.
			if (!rigidbody.isKinematic) {
				rigidbody.angularVelocity = Vector3.up * rotationAngle * turningSmoothing;
			}
		}
		
		// Turning cuts speed: 0° gives 1, 30° gives 0.5, and 36° or more is held at 0.4.
		factor = Mathf.Clamp (1 - Mathf.Abs (rotate) / 60, 0.4f, 1);

		// Normalize whether the unit is walking or running.
		targetVelocity = movementDirection * speed * factor;
		
		// Calculate an apropiate force for reaching the target velocity.
		// Also factor the velocity so we accelerate slower if we're trying to change our speed much.
		deltaVelocity = targetVelocity - rigidbody.velocity;

		if (rigidbody.useGravity) {
			// Vertical speed is left to gravity.
			deltaVelocity.y = 0.0f;
		}

		// Acceleration proportional to the velocity gap, so the bull eases toward the target
		// velocity.
		rigidbody.AddForce (deltaVelocity * walkingSnappyness, ForceMode.Acceleration);
	}

	public override void AttackObject (MainInteractObjectType objectType, Transform target, float strength, float damage)
	{
		
	}
	
	public override void OnAttacked (Transform source, Vector3 dir, float strength, float damage, AttackEffect attackEffect)
	{
		switch (attackEffect) {
		case AttackEffect.NONE:
			break;
        case AttackEffect.KNOCK_DOWN:

            // Knock-down ragdolls through OnDie, then throws the bull with half strength. With
            // strength 2, that is a velocity change of 1 × 50 = 50 along the hit direction.
            OnDie();
            dir.Normalize();
            AddBigForceOnRagoll(dir * strength * 0.5f);

			break;
        case AttackEffect.BOMB_UP:

            OnBombed(dir * strength);

			break;
		}
		
		TALSALIOUtil.AddEffect_World (gameObject, ResourceMgr.Instance ().attackEffect_Prefab, ActualCenter);
	}
	
	public override Rigidbody OnGrabed ()
	{
		// Grabbing ragdolls the bull and returns the ragdoll root's rigidbody.
		OnDie ();
		
		return RagdollRigidbody;
	}
	
	public void OnBombed (Vector3 dir)
	{
		OnDie ();

		// The given vector is scaled by 50 and applied to the ragdoll as a velocity change.
		AddBigForceOnRagoll (dir);
	}
}
