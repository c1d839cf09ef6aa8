/*
 * Base class for popup panels that tween in and out and hold a scrolling grid. OnShow attaches the
 * panel under the camera-tagged root, activates it, redraws it, plays tween group 0 and pauses the
 * game. OnHide plays group 1 and resumes the game. OnAnimationOver reads the current group to
 * finish either showing or hiding, and OnHideOver detaches and deactivates the panel. Subclasses
 * fill in the underscore hooks.
 */
using UnityEngine;

public class ScrollAnimationPanel : MonoBehaviour, IPanel
{
    public UIPlayTween uiPlayTween_Content;

    public UIPanel scrollViewPanel;

    public UIGrid uIGrid;

    /// <summary>
    /// True while a show or hide tween runs. During that time Update marks the scroll panel dirty
    /// every frame.
    /// </summary>
    private bool isAnimationing;

    private UIScrollView scrollView;

    public void IOnShow()
    {

    }

    public bool IOnBack()
    {
        return _OnBack();
    }

    public void IOnClose()
    {

    }

    /// <summary>
    /// Default back handling starts the hide and reports the back action as handled.
    /// </summary>
    public virtual bool _OnBack()
    {
        OnHide();
        return true;
    }

    public virtual void UpdateUI()
    {

    }

    public virtual void _PreShow()
    {

    }

    public virtual void _LaterShow()
    {

    }


    public virtual void _OnHide()
    {
    
    }
    
    public virtual void _OnHideOver()
    {

    }

    void Start()
    {
    }

    void Update()
    {
        if(isAnimationing)
        {
            scrollViewPanel.SetDirty();
        }
    }

    private void SetParent(Transform parent)
    {
        // Resets the local transform after reparenting, then lets a ScreenAdaptor on the same
        // object readjust if one is present.
        this.transform.parent = parent;
        this.transform.localPosition = Vector3.zero;
        this.transform.localScale = Vector3.one;
        this.transform.localRotation = Quaternion.identity;

        ScreenAdaptor screenAdaptor = this.GetComponent<ScreenAdaptor>();
        if (screenAdaptor != null)
        {
            screenAdaptor.Adjust();
        }
    }

    private bool showing = false;
    public bool IsShowing
    {
        get
        {
            return showing;
        }
    }
    public bool OnShow()
    {
        // A second show is refused until OnHideOver clears the flag, and that includes the time
        // the hide tween is running.
        if (showing == true)
        {
            return false;
        }

        showing = true;

        _PreShow();
        GameObject uiRootGo = GameObject.FindGameObjectWithTag("NguiMainCamera");
        SetParent(uiRootGo.transform);

        gameObject.SetActiveRecursively(true);

        // scrollView is assigned only here, so OnLocated needs an earlier OnShow.
        scrollView = scrollViewPanel.GetComponent<UIScrollView>();

        // Group 0 marks a show tween; OnAnimationOver reads the group back.
        uiPlayTween_Content.tweenGroup = 0;
        isAnimationing = true;

        UpdateUI();

        uiPlayTween_Content.Play(true);

        GameInstance.Instance().Pause();
        _LaterShow();

        return true;
    }

    public bool OnShow(int id)
    {
        if (showing == true)
        {
            return false;
        }

        showing = true;

        _PreShow();
        GameObject uiRootGo = GameObject.FindGameObjectWithTag("NguiMainCamera");
        SetParent(uiRootGo.transform);

        gameObject.SetActiveRecursively(true);

        scrollView = scrollViewPanel.GetComponent<UIScrollView>();

        uiPlayTween_Content.tweenGroup = 0;
        isAnimationing = true;

        UpdateUI();

        uiPlayTween_Content.Play(true);

        GameInstance.Instance().Pause();
        _LaterShow();

        // Scrolls smoothly to item id after the same show steps as above.
        OnLocated(id, true);

        return true;
    }


    private void OnShowOver()
    {
        isAnimationing = false;
        scrollViewPanel.SetDirty();
        _OnShowOver();
    }

    public virtual void _OnShowOver()
    {

    }

    public void OnHide()
    {
        uiPlayTween_Content.tweenGroup = 1;
        uiPlayTween_Content.Play(true);
        isAnimationing = true;
        GameInstance.Instance().Resume();
        _OnHide();
    }

    public void OnAnimationOver()
    {
        if (uiPlayTween_Content.tweenGroup == 0)
        {
            OnShowOver();
        }
        else if (uiPlayTween_Content.tweenGroup == 1)
        {
            OnHideOver();
        }
    }

    public void OnHideOver()
    {
        SetParent(null);
        gameObject.SetActiveRecursively(false);
        isAnimationing = false;
        _OnHideOver();
        // The flag is cleared after the hook, so an OnShow called from _OnHideOver is still
        // refused.
        showing = false;
    }

 
    public void OnPress( bool state )
    {
        if (state == true)
        {
            OnTouchDown();
        }
        else
        {
            OnTouchUp();
        }
    }


    private void OnTouchDown()
    {
    }

    private void OnTouchUp()
    {
    }

    public void OnLocated(int Id, bool smooth)
    {
        Vector3 pos = scrollView.transform.localPosition;
        switch (uIGrid.arrangement)
        {
            case UIGrid.Arrangement.Horizontal:
                // Id 0 and Id 1 both give 0. Id 3 with cellWidth 100 gives -200, which is then
                // scaled by DeviceUtil.adjustScaleX and offset by 2. Other arrangements leave pos
                // unchanged.
                float x = (Id == 0 ? 0 : -(Id - 1)) * uIGrid.cellWidth;
                x = x * DeviceUtil.adjustScaleX;
                pos.x = x + 2;
                break;
            case UIGrid.Arrangement.Vertical:
                // y grows by one cell height per Id: Id 2 with cellHeight 80 gives 162.
                float y = Id * uIGrid.cellHeight + 2;
                pos.y = y;
                break;
        }

        if (!smooth)
        {
            scrollView.transform.localPosition = pos;
        }
        else
        {
            // Smooth mode springs the scroll view to pos at strength 5 and calls
            // _OnLocatedFinished when the spring finishes.
            SpringPanel springPanel = SpringPanel.Begin(scrollView.gameObject, pos, 5f);
            springPanel.onFinished = OnLocatedFinished;
        }
    }

    public void OnLocatedFinished()
    {
        _OnLocatedFinished();
    }

    public virtual void _OnLocatedFinished()
    {

    }
}
