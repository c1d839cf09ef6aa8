/*
 * Tracks which enemies belong to a box-shaped region and whether the bull player is inside it on
 * the XZ plane. Each frame it tests the player's center against the box. On entering, every
 * registered enemy is activated; on leaving, only the flag drops.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyRegion : MonoBehaviour
{

	public PatrolRoute patrolRoute;
	public BoxCollider boxCollider;
	public Transform enemysTf;
	
	List<EnemyController> enemyControllers = new List<EnemyController> ();
	
	bool isPlayerInRegion = false;
	
	public void AddEnemy (EnemyController eC)
	{
		// Duplicates are skipped, so an enemy appears once however often it registers.
		if (!enemyControllers.Contains (eC)) {
			enemyControllers.Add (eC);
		}
	}
	
	public void RemoveEnemy (EnemyController eC)
	{
		enemyControllers.Remove (eC);
	}
	
	public void Refresh ()
	{
	
	}
	
	public bool IsPlayerInRegion {
		get {
			return isPlayerInRegion;
		}
	}
	
	public void PlayerEnter ()
	{
		isPlayerInRegion = true;
		
		if(enemyControllers == null){
			return;
		}
		
		for (int i = 0; i < enemyControllers.Count; i++) {
			enemyControllers [i].Active ();
		}
	}
	
	public void PlayerExit ()
	{
		isPlayerInRegion = false;
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		CheckPlayerInState ();
	}
	
	void CheckPlayerInState ()
	{
		BullPlayerController bPC = SimulatorWorldController.instance.BPC;
		
		if (bPC == null) {
			return;
		}
		
		bool isPlayerInRegion = TALSALIOUtil.IsInBoxColliderBounds_XZ (boxCollider, bPC.ActualCenter);
		
		if (isPlayerInRegion && !this.isPlayerInRegion) {
			PlayerEnter ();
		} else if (!isPlayerInRegion && this.isPlayerInRegion) {
			PlayerExit ();
		}

		// Stored after the enter and exit calls, so the comparison above sees the previous frame's
		// state.
		this.isPlayerInRegion = isPlayerInRegion;
	}
	
	public void ClearEnemys(){
		enemyControllers.Clear();
	}
}
