/*
 * Button that sends clicks to PlayUIManager.OnCollide; SetPlayUIManager must have been called
 * first.
 */
using UnityEngine;

public class CollideButtonHandler : ButtonHandler
{
	public override void OnClick ()
	{
		playUIManager.OnCollide();
	}
}
