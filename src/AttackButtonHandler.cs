/*
 * Sends clicks on the attack button to PlayUIManager.OnAttack and exposes the button's enabled
 * state and a fill mask. SetPlayUIManager must be called before the first click.
 */
using UnityEngine;

public class AttackButtonHandler : MonoBehaviour
{
	private PlayUIManager playUIManager;
	private UIButton uiButton;
	private UISprite maskSprite;
	
	// Use this for initialization
	void Start ()
	{
		uiButton = GetComponent<UIButton> ();
		UISprite[] sprites = GetComponentsInChildren<UISprite> ();
		// The mask is the second UISprite found under this object, so the object needs at least
		// two UISprites.
		maskSprite = sprites[1];
		maskSprite.fillAmount = 0f;
	}
	
	public void OnClick ()
	{
		playUIManager.OnAttack ();
	}
	
	public void SetPlayUIManager (PlayUIManager playUIManager)
	{
		this.playUIManager = playUIManager;
	}
	
	public void SetButtonEable (bool enable)
	{
		uiButton.isEnabled = enable;
	}
	
	public void UpdateFillAmout (float fillAmout)
	{
		maskSprite.fillAmount = fillAmout;
	}
	
	public void SetMaskSpriteVisible (bool visible)
	{
		// Writes the active flag only when it changes.
		if (maskSprite.gameObject.active == visible)
		{
			return;
		}
		maskSprite.gameObject.active = visible;
	}
}
