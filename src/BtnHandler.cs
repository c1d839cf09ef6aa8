using UnityEngine;

public class BtnHandler : MonoBehaviour
{
    public virtual void Init()
    {
    }

    public virtual bool OnTouchDown()
    {
        return false;
    }

    public virtual bool OnTouchDownStart()
    {
        return false;
    }

    public virtual bool OnTouchDownUp()
    {
        return false;
    }
}
