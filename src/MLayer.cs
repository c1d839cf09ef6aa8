/*
 * Gathers layer names as string constants so callers share one spelling; a value only resolves if
 * a layer of exactly that name exists in the project settings.
 */
using UnityEngine;

public class MLayer {
	
	public const string MUI                   = "MUI";
	public const string Player                = "Player";
	public const string Terrian               = "Terrain";
	public const string IngoreRaycast_CamereFollow = "IngoreRaycast_CF";
	public const string CameraFollowAdjust    = "CameraFollowAdjust";
	public const string IngoreCollidePlayer    = "IngoreCollidePlayer";
	public const string Enemy                 = "Enemy";
	public const string IngoreCollideEnemy     = "IngoreCollideEnemy";
}
