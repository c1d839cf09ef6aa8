/*
 * Pulses a button's scale, driven by a TweenValue, between StartAnimation and EndAnimation, and
 * turns off the button's own press-scale effect meanwhile. A press pauses the pulse, and release
 * resumes it only if EndAnimation has not been called.
 */
using UnityEngine;

public class AnimationBtn : MonoBehaviour
{
	public TweenValue tweenValue;
	public UIButtonScale uiButtonScale;
	public float s = 0.2f;
	
	private bool isAnimation;
	private Vector3 initScale;
	
	private bool isOverAnimation = true;
	
	// Use this for initialization
	void Awake ()
	{
	   	// The base scale is taken once, and every pulse scale is relative to it.
	   	initScale = transform.localScale;
	}
	
	public void StartAnimation ()
	{
		isAnimation = true;
		isOverAnimation = false;
		tweenValue.enabled = true;
		
		uiButtonScale.enabled = false;
	}
	
	public void EndAnimation ()
	{
		isAnimation = false;
		isOverAnimation = true;
		tweenValue.enabled = false;
		uiButtonScale.enabled = true;
	}
	
	private void UpdateAnimation ()
	{
		// The scale is (1 + value * s) times the base; for example, s 0.2 with a tween value of 1
		// gives 1.2 times the base scale.
		transform.localScale = (1 + (tweenValue.value) * s) * initScale;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (this.isAnimation) {
			UpdateAnimation ();
		}
	}
	
	private void OnPress (bool isPressed)
	{
		if (isPressed) 
		{
			isAnimation = false;
			tweenValue.enabled = false;
		} else 
		{
			// isOverAnimation stops a release from restarting a pulse that EndAnimation has
			// already ended.
			if (!isOverAnimation) 
			{
				isAnimation = true;
				tweenValue.enabled = true;
			}
		}
	}
}
