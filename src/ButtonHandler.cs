/*
 * Base class for play-screen buttons. Subclasses override OnClick to call into the PlayUIManager
 * passed to SetPlayUIManager, and this class caches the UIButton and an optional fill mask. The
 * components are fetched in Awake, so they are ready before any Start runs.
 */
using UnityEngine;

public class ButtonHandler : MonoBehaviour
{
	protected PlayUIManager playUIManager;
	private UIButton uiButton;
	private UISprite maskSprite;
	
	private void Awake ()
	{
		InitComponent();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	private void InitComponent ()
	{
		Debug.Log ("start button handler name=" + gameObject.name);
        uiButton = GetComponent<UIButton>();
        
        UISprite[] tmpArr = this.GetComponentsInChildren<UISprite>();
        // The mask is optional: it is taken and emptied only when there are two or more UISprites.
        // Otherwise maskSprite stays null, and UpdateFillAmout and SetMaskSpriteVisible must not
        // be called.
        if (tmpArr != null && tmpArr.Length > 1)
	    {
	        maskSprite = tmpArr[1];
	        maskSprite.fillAmount = 0;
	    }
	}
	
	/// <summary>
	/// Empty here; subclasses supply the action.
	/// </summary>
	public virtual void OnClick ()
	{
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
		if (maskSprite.gameObject.active == visible)
		{
			return;
		}
		maskSprite.gameObject.active = visible;
	}
}
