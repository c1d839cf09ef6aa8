/*
 * Bull variant of the enemy AI. It names its own animation clips, and while walking it switches to
 * run or idle based on the rigidbody's speed.
 */
using UnityEngine;

public class EnemyBullAI : EnemyAI
{
	public EnemyBullAI (EnemyController eC, int arg_id) : base (eC, arg_id)
	{
		
	}

	public
	override void InitAniName ()
	{
		aniName.idle = "idle";
		aniName.walk = "walk";
		aniName.run = "run";
		aniName.escape = "escape";
		aniName.attack = "attack_a";
		aniName.alert = "alert";
		aniName.die = "die";
		aniName.scare = "tremble"; 
	}
	
	public override void Walk_Excute ()
	{
		float speedSqueue = eC.rigidbody.velocity.sqrMagnitude;
		
		if (speedSqueue >= eC.run_Speed_Treshold * eC.run_Speed_Treshold) {
			OnRun ();
		} else if (speedSqueue < eC.walk_Speed_Treshold * eC.walk_Speed_Treshold) {
			OnIdle ();
		}
		
		float precent = Mathf.InverseLerp (eC.walk_Speed_Treshold, eC.run_Speed_Treshold, eC.rigidbody.velocity.magnitude);
		
		// The 0..1 position between the walk and run thresholds maps to a walk playback rate from
		// 1 to 1.3. For example, a speed halfway between the thresholds gives 1.15.
		float speed = precent * 0.3f + 1f;
		
		eC.SetAnimationSpeed (aniName.walk, speed);
	}
}
