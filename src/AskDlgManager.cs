/*
 * Modal message dialog showing either a single OK button or YES and NO buttons. OnShow activates
 * it, sets the text, pauses the game and plays tween group 0. Each button plays the click sound,
 * runs its callback if one is set, then calls Close. With the close animation on, Close plays
 * tween group 1, and CloseOver later hides the dialog, resumes the game and clears IsShowing.
 */
using UnityEngine;

public class AskDlgManager : MonoBehaviour
{
	/// <summary>
	/// The callbacks are optional, and null ones are skipped.
	/// </summary>
	public delegate void delegate_Result ();

	public delegate_Result delegate_OK;
	public delegate_Result delegate_YES;
	public delegate_Result delegate_NO;
		
	public UILabel dsp_Label;
	public UIPlayTween uiPlayTween;
	public UIButton OKBtn;
	public UIButton NOBtn;
	public UIButton YESBtn;
	
	private bool isShowing;
	private bool isCloseAnimation = true;
	
	public bool IsShowing {
		get { return isShowing; }
	}

	// Use this for initialization
	void Start ()
	{
	}
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void OnOK ()
	{
		GameInstance.Instance ().PlayBtnSound ();
		if (delegate_OK != null) {
			delegate_OK ();
		}
		Close ();
	}
	
	public void OnYES ()
	{
		GameInstance.Instance ().PlayBtnSound ();
		if (delegate_YES != null) {
			delegate_YES ();
		}
		Close ();
	}
	
	public void OnNO ()
	{
		GameInstance.Instance ().PlayBtnSound ();
		if (delegate_NO != null) {
			delegate_NO ();
		}
		Close ();
	}
	
	public void OnShow (string dsp)
	{
		// The shorter overloads default to YES and NO buttons with an animated close.
		OnShow (dsp, true);
	}
	
	public void OnShow (string dsp, bool ask)
	{
		OnShow (dsp, ask, true);
	}
	
	public void OnShow (string dsp, bool ask, bool isCloseAnimation)
	{
		
		this.gameObject.SetActiveRecursively (true);
		dsp_Label.text = dsp;
		GameInstance.Instance ().Pause ();
		
		uiPlayTween.tweenGroup = 0;
		uiPlayTween.Play (true);
		
		// ask true shows YES and NO and hides OK; false shows only OK.
		M3DUtil.SetItemVisible (OKBtn, !ask, true);
		M3DUtil.SetItemVisible (YESBtn, ask, true);
		M3DUtil.SetItemVisible (NOBtn, ask, true);
		this.isShowing = true;
		this.isCloseAnimation = isCloseAnimation;
	}
	
	private void Close ()
	{
		// Without the close animation, Close only clears isShowing; hiding the dialog and resuming
		// the game happen only in CloseOver.
		if (isCloseAnimation) {
			uiPlayTween.tweenGroup = 1;
			uiPlayTween.Play (true);
		} else {
			isShowing = false;
		}
	}
	
	/// <summary>
	/// Reverses OnShow: it deactivates the dialog, resumes the game paused in OnShow and clears
	/// isShowing.
	/// </summary>
	public void CloseOver ()
	{
		this.gameObject.SetActiveRecursively (false);

		GameInstance.Instance ().Resume ();
		isShowing = false;
	}
}
