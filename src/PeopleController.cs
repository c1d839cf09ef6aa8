using UnityEngine;

public class PeopleController : IInteract
{
    public virtual void Init()
    {
    }

    public virtual void _OnCloseRagdoll()
    {
    }

    public virtual void _OnOpenRagdoll()
    {
    }
}
