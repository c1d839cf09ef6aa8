using UnityEngine;

public class AnimationPanel : MonoBehaviour, IPanel
{
    public virtual bool _OnBack()
    {
        return true;
    }

    public virtual void _OnShow()
    {
    }

    public virtual void _UpdateUI()
    {
    }

    public virtual void _OnHideOver()
    {
    }
}
