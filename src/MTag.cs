/*
 * Gathers tag strings as constants for tag comparisons; Unity only matches a tag when one with
 * that exact, case-sensitive text is defined in the project.
 */
using UnityEngine;

public class MTag {
	
	public const string Player 		= "Player";			// 玩家
	public const string AI             = "AI";
	public const string Animal         = "Animal";
	public const string SPRING         = "Spring";         // 弹簧
	public const string ENEMY          = "Enemy";          // 敌人
	public const string INGROE_RAGDOLL  = "Ingroe_Ragdoll";  // 非ragdoll
	public const string NGUIMAINCAMERA  = "NguiMainCamera";  // ngui主相机
	public const string NOTPLAYSOUND    = "NotPlaySound";    // 不播放声音
	
}
