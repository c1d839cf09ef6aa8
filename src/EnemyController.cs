/*
 * Drives one enemy character. On each unpaused frame it ticks its EnemyAI, refreshes where its
 * target is and whether that target lies in alert or attack range, and moves its health bar. The
 * AI reads those range flags and calls back into MoveToTarget, AttackPlayer and OnBackStart, while
 * the path controller reports arrivals through ArrivedTargetPot. Damage flows through OnAttacked
 * into the Enemy data object, and a lethal hit calls OnDie. OnDied then handles removal, drops and
 * progress counters. Update does nothing until Init has created the AI.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyController : HumanController
{
	/// <summary>
	/// Optional. When null, the enemy treats its target as always inside its region and registers
	/// with no region.
	/// </summary>
	public EnemyRegion enemyRegion;
	
	public float alertRadius = 10f;
	public float attackRadius = 3f;
	public float damage = 2f;
	public float strengthFactor = 1f;
	
	/// <summary>
	/// Created in Init, as EnemyBullAI when isBull is set and as the base EnemyAI otherwise. Many
	/// methods here dereference it, so they expect Init to have run.
	/// </summary>
	private EnemyAI enemyAI;
	
	private Enemy enemy;
	private int id;
	public int Id {
		get {
			return id;
		}
	}
	
	/// <summary>
	/// Target state recomputed by UpdateTargetInf: the point being chased, the offset from this
	/// enemy to it, and whether the bull player, rather than the barn, is the current target.
	/// </summary>
	Vector3 targetPot;
	Vector3 targetVector;
	bool targetIsBullPlayer;
	
	public Transform headTf;
	public Transform attackPotTf;
	public int attackShellId;
	
	public bool isBull;
	public bool isAttackBarn;
	public bool isBoss;
	
	/// <summary>
	/// Must be called before death, revival, drops, IsDied or the health bar value are used, since
	/// those read the stored Enemy. The id is cached for the bull knock-down check in AttackObject.
	/// </summary>
	public void SetEnemy (Enemy enemy)
	{
		this.enemy = enemy;
		this.id = enemy.id;
	}

	// Use this for initialization
	void Awake ()
	{
		// The health bar is built in Awake so it already exists when Active or ShowHpProgress try
		// to show it.
		InitHpProgress ();
	}

	void Start ()
	{		
		Init ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// While paused nothing is ticked, so AI state, target flags and the health bar position
		// all freeze.
		if (GameInstance.Instance ().IsPause ()) {
			return;
		}
		
		if (enemyAI == null) {
			return;
		}
		
		// The AI runs on the target flags computed in the previous frame, because UpdateTargetInf
		// follows it.
		enemyAI.Update ();
		
		UpdateTargetInf ();
		
		UpdateHpProgress_Pot ();
	}

	public 
	void Active ()
	{
		// Only acts on an inactive object, so repeated calls from EnemyRegion.PlayerEnter don't
		// reset already active enemies to idle.
		if (!gameObject.active) {
			gameObject.SetActiveRecursively (true);
			enemyAI.OnIdle ();
			ShowHpProgress ();
		}
	}
	
	public 
	void InvActive ()
	{
		gameObject.SetActiveRecursively (false);		
		HideHPProgress ();
	}
	

	public override void _OnCloseRagdoll ()
	{
		// Blends out of ragdoll into the AI's idle clip over one second.
		rC.CloseRagdoll (enemyAI.aniName.idle, 1f);
	}

	public override void _OnOpenRagdoll ()
	{
		enemyAI.OnRagdoll ();
	}

	public void StartPatrol ()
	{
		pMC.StartMove (patrolRoute_Points, patrolRoute.pingPong, true, patrolType);
	}
	
	public void StartMoveToTarget ()
	{
		pMC.StartMoveToTarget (MoveType.WALK);
	}

	void UpdateTargetInf ()
	{
		// The bull player is the default target. For barn attackers without a valid player target,
		// the second CheckTargetInAttackRange call below overwrites the range flags with the
		// barn's.
		targetPot = SimulatorWorldController.instance.BPC.ActualCenter;
		
		CheckTargetInAttackRange (targetPot);
	
		// The player counts as the target only while inside the alert radius and with nothing
		// blocking the line from this enemy's center to the player's.
		targetIsBullPlayer=enemyAI.isTargetInAlertRegion && CanArriveToTarget(ActualCenter,targetPot);
		
		if(isAttackBarn && !targetIsBullPlayer){
			// Aims at the nearest point on the barn collider's bounds, not its center, so a large
			// barn comes into range at its walls.
			targetPot = SimulatorWorldController.instance.barnController.collider.ClosestPointOnBounds(ActualCenter);
		
			CheckTargetInAttackRange (targetPot);
		}
	}

	void CheckTargetInAttackRange (Vector3 targetPot)
	{
		targetVector = targetPot - ActualPot;
		
		// Both tests compare squared lengths. For example, an alertRadius of 10 means a squared
		// distance under 100.
		enemyAI.isTargetInAlertRegion = targetVector.sqrMagnitude < alertRadius * alertRadius;
		
		// Attack range also needs TALSALIOUtil.IsInViewFeild to accept the offset against the
		// current forward direction with 100. A target right behind the enemy can therefore be in
		// alert range but not in attack range.
		enemyAI.isTargetInAttackRegion = targetVector.sqrMagnitude < attackRadius * attackRadius && TALSALIOUtil.IsInViewFeild (transform.forward, targetVector, 100f);
	}
	
	bool CanArriveToTarget(Vector3 f,Vector3 t){
		// Mask of the Player and Enemy layers. It is inverted below so that bodies on those two
		// layers are left out of the blocking test.
		int layers= 1 << LayerMask.NameToLayer("Player") | 1 << LayerMask.NameToLayer("Enemy");
		
		// Reachable when TALSALIOUtil.IsInteract reports false for the segment using every other
		// layer.
		return !TALSALIOUtil.IsInteract(f,t,~layers);
  	}
	

	public void MoveToTarget ()
	{
		// Offsets longer than 1 become unit length, while shorter ones are kept. For example, an
		// offset of length 0.5 is passed to the motor as 0.5.
		if (targetVector.sqrMagnitude > 1) {
			targetVector.Normalize ();
		}
			
		// A boss turns toward the target but never walks toward it.
		if (isBoss) {
			pMC.motor.movementDirection = Vector3.zero;
		} else {
			pMC.motor.movementDirection = targetVector;
		}
		pMC.motor.facingDirection = targetVector;
	}
	
	public bool IsTargetInRegion ()
	{
		// Without a region the check always passes.
		if (enemyRegion == null) {
			return true;
		}
		
		return enemyRegion.IsPlayerInRegion;
	}
	
	public bool IsTargetInAlertRegion ()
	{
		return enemyAI.isTargetInAlertRegion;
	}
	
	public bool IsInBossAlerttRegion ()
	{
		// Refreshes target info first, so the answer is current even when Update has not run, for
		// example while paused or inactive.
		UpdateTargetInf ();
		
		return enemyAI.isTargetInAlertRegion;
	}
	
	public void OnBackStart ()
	{		
		// The route home is a single point: the nearest patrol point for patrollers, otherwise the
		// spawn position initPot, walked at WALK.
		GetBackRoute ();
		
		if (backRoute_Points.Count > 0) {
			pMC.StartMove (backRoute_Points, false, false, MoveType.WALK);
		}
	}
	
	void GetBackRoute ()
	{
		// Cleared first because backRoute_Points is reused between calls.
		backRoute_Points.Clear ();
		
		if (IsPatrol ()) {
			// GetClosestPoint returns an index into the patrol list, which is then turned into a
			// position.
			int startPotId = pMC.GetClosestPoint (patrolRoute_Points, transform.position);

			Vector3 pot = patrolRoute_Points [startPotId];
			
			backRoute_Points.Add (pot);
		} else {
			backRoute_Points.Add (initPot);
		}

	}

	void ArrivedTargetPot ()
	{
		// Arrival events from the path controller, wired up in Init, are forwarded to the AI.
		enemyAI.ArrviedTargetPot ();

	}
	
	public void AttackPlayer ()
	{
		// Ranged versus close combat is decided only by attackRadius.
		if (IsRemoteAttack ()) {
			AttackPlayerRemote ();
		} else {
			AttackPlayerClose ();
		}
	}

	void AttackPlayerClose ()
	{
		// Hits the barn only for barn attackers when the player is not the current target,
		// matching the choice made in UpdateTargetInf.
		if(isAttackBarn && !targetIsBullPlayer){
			SimulatorWorldController.instance.barnController.OnAttacked (transform, transform.forward, strength, damage, AttackEffect.NONE);
					
		}else{
			AttackEffect attackEffect = AttackEffect.NONE;
			// An enemy whose parent name, passed through TALSALIOUtil.GetTrueName, equals OxE asks
			// MathUtil.IndependentProbability with 0.5 whether this hit knocks the player down.
			if (TALSALIOUtil.GetTrueName (transform.parent.name) == "OxE") {
				if (MathUtil.IndependentProbability (0.5f)) {
					attackEffect = AttackEffect.KNOCK_DOWN;
				} 
			} 			
			
			SimulatorWorldController.instance.BPC.OnAttacked (transform, transform.forward, strength, damage, attackEffect);

			// Shows a talking-dialog entry whose id depends on whether this is a boss.
			SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.ShowOuter(isBoss?16:10);
		}
	}

	void AttackPlayerRemote ()
	{
		// Takes a shell for attackShellId from ResourceMgr and fires it at the barn's attack point
		// or the player's position, using the same target rule as the close attack.
		EnemyAttackShell attackShell = ResourceMgr.Instance ().GetEnemyAttackShell (attackShellId, 0);
		if(isAttackBarn && !targetIsBullPlayer){
			attackShell.Shot (this, SimulatorWorldController.instance.barnController.AttackedPot);
		}else{
			attackShell.Shot (this, SimulatorWorldController.instance.BPC.ActualPot);
		}
	
	}
	
	public void HandleRemoteAttack (Transform target)
	{
		// Receives the transform a shell reached. Damage goes through the interact handler, and
		// the dialog shows only when TALSALIOUtil.IsTheChildOfParent matches the target against
		// Bull.
		SimulatorWorldController.instance.IHM.Attack (this, transform, target, strength, damage);
		
		if (TALSALIOUtil.IsTheChildOfParent (target, "Bull")) {
			SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.ShowOuter(isBoss?16:10);
		} 
	}
	
	public bool IsRemoteAttack ()
	{
		// Any attack radius above 3 counts as ranged, so the default of 3 is melee.
		return attackRadius > 3f;
	}
	
	float strength {
		get {
			// Derived on each read from damage and strengthFactor, so changing either takes effect
			// on the next hit.
			return InteractHandlerMananger.GetStrength (damage, strengthFactor);
		}
	}

	#region inherited methods

	public 
	override void Init ()
	{
		base.Init ();
		
		rC = GetComponentInChildren<RagdollController> ();
		
		// Patrollers fetch their route and start walking at once, while others keep still until
		// the AI moves them.
		if (IsPatrol ()) {
			patrolRoute_Points = patrolRoute.GetRoute ();
			StartPatrol ();
		} else {
			pMC.PauseMove ();
		}

		if (enemyRegion != null) {
			// AddEnemy skips duplicates, so registering here and again in OnRevive leaves one
			// entry.
			enemyRegion.AddEnemy (this);
		}
		
		// Both AI kinds are built with id 0.
		enemyAI = isBull ? new EnemyBullAI (this, 0) : new EnemyAI (this, 0);
	
		enemyAI.Init ();
		
		// Replaces any previous arrival callback with ArrivedTargetPot.
		pMC.onArriveTargetPot = new PeopleMoveController.OnArriveTargetPot (ArrivedTargetPot);
	}
	

	/** attack records methods **/
	List<GameObject> onceAttackedObjects = new List<GameObject> ();

	/// <summary>
	/// Empties the list that AttackObject passes to the interact handler for people, bull and barn
	/// hits.
	/// </summary>
	public void ClearAttackRecords ()
	{
		onceAttackedObjects.Clear ();
	}

	Vector3 dir;

	public override void AttackObject (MainInteractObjectType objectType, Transform target, float strength, float damage)
	{
		// Direction from this enemy to the target. Any downward part is dropped, while upward
		// parts are kept.
		dir = target.position - transform.position;
		if (dir.y < 0) {
			dir.y = 0;
		}
		
		// ENEMY and FIGHTBULL targets are ignored. Cars, gas buckets and bombs all go through
		// AttackBomb, which is given no damage value.
		switch (objectType) {
		case MainInteractObjectType.PEOPLE:
			SimulatorWorldController.instance.IHM.AttackComplexObject ("People", transform, target, dir, strength, damage, AttackEffect.KNOCK_DOWN, onceAttackedObjects);
			break;

		case MainInteractObjectType.ENEMY:
			break;
			
		case MainInteractObjectType.BULL:
			AttackEffect attackEffect = AttackEffect.NONE;
			// Only the enemy whose id is 9 knocks the bull down; all others hit it with no effect.
			if (id == 9) {
				attackEffect = AttackEffect.KNOCK_DOWN;
			} 
			SimulatorWorldController.instance.IHM.AttackComplexObject ("Bull", transform, target, dir, strength, damage, attackEffect, onceAttackedObjects);
			break;
			
		case MainInteractObjectType.FIGHTBULL:
			break;
			
		case MainInteractObjectType.CAR:
			SimulatorWorldController.instance.IHM.AttackBomb (target, dir, strength);
			break;
			
		case MainInteractObjectType.GASBUCKET:
			SimulatorWorldController.instance.IHM.AttackBomb (target, dir, strength);
			break;
			
		case MainInteractObjectType.BOMB:
			SimulatorWorldController.instance.IHM.AttackBomb (target, dir, strength);
			break;

		case MainInteractObjectType.BARN:
			SimulatorWorldController.instance.IHM.AttackBarn ("Barn", transform, target, dir, strength, damage, AttackEffect.KNOCK_DOWN, onceAttackedObjects);
			break;
		
		case MainInteractObjectType.OTHER:
			SimulatorWorldController.instance.IHM.AttackSimpleObject (target, dir, strength);
			break;
		}
		
	}

	public override void OnAttacked (Transform source, Vector3 dir, float strength, float damage, AttackEffect attackEffect)
	{
		// With no Enemy set, a hit still applies its effect, visual and sound, but deals no damage
		// and updates no counter or bar.
		if (enemy != null) {
			// OnDamage returning true triggers OnDie, and the hurt total and bar update either
			// way. The hurt total adds damage truncated to an int, so 2.7 adds 2.
			if (enemy.OnDamage (damage)) {
				OnDie ();
			}
			
			//update hurts
			GameData.Instance ().gRunningData.hurt += (int)damage;
			
			UpdateHpProgress_Value ();
		}
		
		switch (attackEffect) {
		case AttackEffect.NONE:

			break;
		case AttackEffect.KNOCK_DOWN:

			// A knock-down ragdolls the body, then pushes it along the normalized hit direction
			// with half the strength.
			OnOpenRagdoll ();
			dir.Normalize ();
            AddBigForceOnRagoll(dir * strength * 0.5f);

			break;

		case AttackEffect.BOMB_UP:
			// A bomb hit passes the unnormalized direction multiplied by strength.
			OnBombed(dir * strength);
			break;
		}
		
		TALSALIOUtil.AddEffect_World (gameObject, ResourceMgr.Instance ().attackEffect_Prefab, ActualCenter);
		
		//show nums
		if ((int)damage > 0) {
			ShowNumEffect_Damage ((int)damage, 0f);
		}
		
		//sound effect
		SoundManager.Instance ().PlaySound3D (105, ActualCenter, 1f);
	}
	
	void ShowNumEffect_Damage (int num, float delayTime)
	{
		// Number type 0 is passed unchanged, and the popup is placed at the body's center
		// converted to UI-camera space.
		PlayNumEffectManager playNumEffectMgr = SimulatorWorldController.instance.InfPanelManager.playNumEffectMgr;
		int numType = 0;
		playNumEffectMgr.ShowEffect (numType, num, CenterWorldPot_OnUI, delayTime);
	}
	
	Vector3 CenterWorldPot_OnUI {
		get {
			// Projects the world center to screen pixels, zeroes the depth, then maps that screen
			// point back through the UI camera so the popup sits over the enemy.
			Vector3 mainCameraPot = Camera.mainCamera.WorldToScreenPoint (ActualCenter);
			mainCameraPot.z = 0;
			Vector3 uiCameraPot = UICamera.mainCamera.ScreenToWorldPoint (mainCameraPot);
			
			return uiCameraPot;
		}
	}
	
	public override Rigidbody OnGrabed ()
	{
		// Grabbing forces ragdoll mode and returns the ragdoll's rigidbody.
		OnOpenRagdoll ();
		
		return RagdollRigidbody;
	}

	public
	void OnDied ()
	{
		// Barn attackers report only to the barn. Other non-boss enemies report to the level
		// editor and leave their region, and bosses report to neither.
		if(isAttackBarn){
			SimulatorWorldController.instance.barnController.OnEnemyDie(this);
		}else{
			if(!isBoss){
				SimulatorWorldController.instance.lvEditor.OnEnemyDie (enemy, this);
			
				if (enemyRegion != null) {
					enemyRegion.RemoveEnemy (this);
				}				
			}
		}

		// Deactivated before drops are computed, so ComputeDrop reads ActualPot and ActualCenter
		// from the hidden object.
		gameObject.SetActiveRecursively (false);
		HideHPProgress ();
		
		ComputeDrop ();
		
		GameInstance.Instance().AchMgr.CheckNewUnlock(5,1);
		
		GameInstance.Instance().TaskMgr.challengeTaskMgr.CheckTaskProgress(13,1);
		GameInstance.Instance().TaskMgr.challengeTaskMgr.CheckTaskProgress(CTVisitId.SCORE_CHALLENGE,100);
		GameInstance.Instance().TaskMgr.dailyTaskMgr.CheckTaskProgress(3,1);
		
		// Incremented after ComputeDrop, so inside ComputeDrop a count of 0 means this is the
		// first kill.
		GameData.Instance ().gRunningData.killAlienNum++;
	
		if(isBoss){
			GameInstance.Instance().AchMgr.CheckNewUnlock(16,1);
			GameInstance.Instance().TaskMgr.challengeTaskMgr.CheckTaskProgress(16,1);
			
			SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.ShowOuter(17);
			
			// A boss kill checks one level task here, and every kill checks another below; each
			// check can call OnVictory.
			if( GameInstance.Instance().TaskMgr.lvTaskMgr.CheckLvTaskCompleted(1,1) ){
				SimulatorWorldController.instance.OnVictory();
			}
		}
		
		
		if( GameInstance.Instance().TaskMgr.lvTaskMgr.CheckLvTaskCompleted(0,1) ){
			SimulatorWorldController.instance.OnVictory();
		}
		
		//kill enemy
		GameInstance.Instance().Tutorial_OnKillEnemy();
	}
	
	void ComputeDrop ()
	{
		// Until the weapon tutorial is marked over, part slot 0 always drops.
		bool isWeaponPartDropOnce = !GameData.Instance ().settingData.tutorial_Weapon_Over;
		
		// The chest and its DBData come from pools, and both go back to them when the chest is not
		// shown.
		ChestController chestController = ResourceMgr.Instance ().GetChestController ();
		DBData dBData = chestController.GetDBData ();
		
		EnemyData enemyData = EnemyData.GetEnemyData (enemy.id, enemy.lv);
		
		// The rate table is indexed by enemy level, so lv must be a valid index into it.
		EnemyDropRateData enemyDrapRateData = EnemyDropRateData.enemyDrapRatas [enemy.lv];
		
		for (int i = 0; i < dBData.weaponPartsNums.Length; i++) {
			// The chance for each slot is the enemy's dropRateAdd times the level's rate for that
			// slot. For example, 1.5 × 0.2 gives 0.3.
			float dropPrecent = enemyData.dropRateAdd * enemyDrapRateData.rate [i];
			
			if (MathUtil.IndependentProbability (dropPrecent)) {
				dBData.weaponPartsNums [i] = 1;
			}
			
			if(isWeaponPartDropOnce && i == 0){
				dBData.weaponPartsNums[i]=1;
			}
		}
		
		// In the tutorial level the first kill always drops part 0, because OnDied has not yet
		// incremented killAlienNum.
		if (GameData.Instance ().gRunningData.killAlienNum == 0 && GameInstance.Instance().IsTutorialLv ()) { //tutorial...
			dBData.weaponPartsNums [0] = 1;
		}
		
		Vector3 dropPot = ActualPot;
		// When the chest shows, the parts go straight into the depot and the food drops half a
		// unit higher.
		if (chestController.IsShow ()) {
			chestController.Show (ActualCenter);
			
			//add depot
			GameData.Instance ().depotData.Add_Parts (dBData.weaponPartsNums);
			
			dropPot.y += 0.5f;
		} else {
			ResourceMgr.Instance ().m_ChestController_Pools.Free (chestController);
			DynamicBonusEffect.Instance ().pool_DBData.Free (dBData);
		}
		
		// A food item from pool 1 drops on every death, whether or not the chest showed.
		FoodController foodController = ResourceMgr.Instance ().m_FoodController_Pools [1].Obtain ();
		foodController.Show (null, dropPot);
	}
	
	void OnDie ()
	{
		// The AI, the data and the ragdoll are all switched to death here, but the object stays
		// active until OnDied.
		enemyAI.OnDie ();
		enemy.OnDie ();
		 
		OnOpenRagdoll ();
	}
	
	public void OnRevive ()
	{
		// Reactivates first, so closing the ragdoll, registering and resetting the pose act on an
		// active object.
		gameObject.SetActiveRecursively (true);
		OnCloseRagdoll ();
		
		if (enemyRegion != null) {
			enemyRegion.AddEnemy (this);
		}
		
		ResetPotAndRotation ();
		
		enemyAI.OnRevive ();
		// Health is restored to the full value from EnemyData for the same id and level.
		enemy.OnRevive (EnemyData.GetEnemyData(enemy.id, enemy.lv).health);
		
		ShowHpProgress ();
	}
	
	public
	bool IsDied ()
	{
		return enemy.IsDied ();
	}

	#endregion

	#region ---- hp progress ----

	HPProgress hpProgress;

	public void InitHpProgress ()
	{
		// Each enemy builds its own bar under the world's 3D UI root, outside its own hierarchy,
		// so the bar must be shown and hidden explicitly.
		GameObject hpProgressRes = Instantiate (ResourceMgr.Instance ().enemyHp_Prefab) as GameObject;
		hpProgress = hpProgressRes.GetComponent<HPProgress> ();
		hpProgress.transform.parent = SimulatorWorldController.instance.UIRoot3DTf;
		TALSALIOUtil.InitLocalTf (hpProgress.transform);
	}
	
	public void UpdateHpProgress_Pot ()
	{
		Vector3 pot = ActualCenter;
		if (hpProgress != null) {
			hpProgress.UpdatePosition (pot);
		}
	}
	
	public void UpdateHpProgress_Value ()
	{
		if (hpProgress != null) {
			// Reads HP_Precent from the Enemy, so SetEnemy must have been called first.
			hpProgress.UpdateProgress (enemy.HP_Precent ());
		}
	}
	
	void HideHPProgress ()
	{
		hpProgress.gameObject.SetActiveRecursively (false);
	}
	
	void ShowHpProgress ()
	{
		// Refreshes the value on show, so a revived enemy's bar shows its restored health.
		hpProgress.gameObject.SetActiveRecursively (true);
		UpdateHpProgress_Value ();
	}

	#endregion

	Color red = Color.red;
	
	void OnDrawGizmosSelected ()
	{
		// Draws a half-transparent sphere of attackRadius in the editor while this enemy is
		// selected.
		red.a = 0.5f;
		
		Gizmos.color = red;
		
		Gizmos.DrawSphere (transform.position, attackRadius);
	}
	
	
}
