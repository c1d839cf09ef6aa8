using UnityEngine;

public class EnemyProperty : MonoBehaviour
{
	/// <summary>
	/// Level, patrol flag, id and respawn delay in seconds are set per enemy in the scene.
	/// </summary>
	public int lv;
	public bool isPatrol;
	public int id;
	public float refreshTime = 30f;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
