using UnityEngine;

/// <summary>
/// Has no behaviour. It is not the talk line table, which is CTalkingData.
/// </summary>
public class TalkingData : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
