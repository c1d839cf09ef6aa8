using UnityEngine;

/// <summary>
/// Base of the old touch UI's buttons: the press message starts a touch (OnTouchDownStart) and
/// its release ends it (OnTouchDownUp). Each returns true when it handled the touch.
/// </summary>
public class BtnHandler : MonoBehaviour
{
    protected bool isTouchDown;

    public virtual void Init()
    {
        isTouchDown = false;
    }

    /// <summary>
    /// True while the button is held.
    /// </summary>
    public virtual bool OnTouchDown()
    {
        return isTouchDown;
    }

    public virtual bool OnTouchDownStart()
    {
        isTouchDown = true;
        return true;
    }

    public virtual bool OnTouchDownUp()
    {
        if (!isTouchDown)
        {
            return false;
        }
        isTouchDown = false;
        return true;
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            OnTouchDownStart();
        }
        else
        {
            OnTouchDownUp();
        }
    }
}
