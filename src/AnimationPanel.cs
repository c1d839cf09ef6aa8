using UnityEngine;

/// <summary>
/// Pop-up panel without scrolling (twin of ScrollAnimationPanel): OnShow pauses the game and plays
/// tween group 0, OnHide resumes and plays group 1; the UIPlayTween's finish message is
/// OnAnimationOver. Subclasses fill _OnShow/_UpdateUI/_OnShowOver/_OnBack/_OnHideOver.
/// </summary>
public class AnimationPanel : MonoBehaviour, IPanel
{
    public UIPlayTween uiPlayTween_Content;

    private bool showing = false;
    public bool IsShowing
    {
        get { return showing; }
    }

    public bool IOnBack()
    {
        return _OnBack();
    }

    public virtual bool _OnBack()
    {
        OnHide();
        return true;
    }

    public virtual void _OnShow()
    {
    }

    public virtual void _UpdateUI()
    {
    }

    public virtual void _OnShowOver()
    {
    }

    public virtual void _OnHideOver()
    {
    }

    /// <summary>
    /// Refused (false) while shown or hiding; showing clears in OnHideOver.
    /// </summary>
    public bool OnShow()
    {
        if (showing)
        {
            return false;
        }
        showing = true;

        _OnShow();
        gameObject.SetActiveRecursively(true);
        _UpdateUI();

        uiPlayTween_Content.tweenGroup = 0;
        uiPlayTween_Content.Play(true);
        GameInstance.Instance().Pause();
        return true;
    }

    public void OnHide()
    {
        uiPlayTween_Content.tweenGroup = 1;
        uiPlayTween_Content.Play(true);
        GameInstance.Instance().Resume();
    }

    public void OnAnimationOver()
    {
        if (uiPlayTween_Content.tweenGroup == 0)
        {
            _OnShowOver();
        }
        else if (uiPlayTween_Content.tweenGroup == 1)
        {
            OnHideOver();
        }
    }

    public void OnHideOver()
    {
        gameObject.SetActiveRecursively(false);
        _OnHideOver();
        showing = false;
    }

    /// <summary>
    /// Puts the panel at the parent's origin at unit scale, then lets a ScreenAdaptor re-fit it.
    /// </summary>
    protected void SetParent(Transform parent)
    {
        transform.parent = parent;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
        transform.localRotation = Quaternion.identity;

        ScreenAdaptor screenAdaptor = GetComponent<ScreenAdaptor>();
        if (screenAdaptor != null)
        {
            screenAdaptor.Adjust();
        }
    }
}
