using UnityEngine;

/// <summary>
/// A person of the world (base of the enemies): its move controller, its ragdoll, where it
/// started, and where its body actually is while it lies as a ragdoll.
/// </summary>
public class PeopleController : IInteract
{
    protected RagdollController rC;
    protected PeopleMoveController pMC;

    protected Vector3 initPot;
    protected Quaternion initRotation;

    public virtual void Init()
    {
        pMC = GetComponent<PeopleMoveController>();
        initPot = transform.position;
        initRotation = transform.rotation;
    }

    public bool IsRagdoll
    {
        get { return rC != null && rC.IsRagdoll; }
    }

    /// True while the body still blends from the ragdoll pose back to its animation.
    public bool IsGettingUp
    {
        get { return rC != null && rC.IsBlending; }
    }

    public Rigidbody RagdollRigidbody
    {
        get { return rC.rootTf.rigidbody; }
    }

    /// True while the player holds the body (a joint to it).
    public bool IsJointByPlayer()
    {
        SpringJoint springJoint = RagdollRigidbody.GetComponent<SpringJoint>();
        return springJoint != null && springJoint.connectedBody != null;
    }

    public Vector3 ActualPot
    {
        get { return IsRagdoll ? rC.rootTf.position : transform.position; }
    }

    public Vector3 ActualCenter
    {
        get { return IsRagdoll ? rC.rootTf.collider.bounds.center : collider.bounds.center; }
    }

    /// The body falls as a ragdoll: it stops walking and the subclass is told.
    public void OnOpenRagdoll()
    {
        if (IsRagdoll)
        {
            return;
        }
        pMC.PauseMove();
        rC.OpenRagdoll();
        _OnOpenRagdoll();
    }

    /// The person gets up: the subclass closes the ragdoll into a clip.
    public void OnCloseRagdoll()
    {
        if (IsRagdoll)
        {
            _OnCloseRagdoll();
        }
    }

    public virtual void _OnCloseRagdoll()
    {
    }

    public virtual void _OnOpenRagdoll()
    {
    }

    public void AddBigForceOnRagoll(Vector3 dir)
    {
        // Every ragdoll push is multiplied by 50 as an instant velocity change, ignoring mass.
        rC.AddFroceOnRagdoll(dir * 50, ForceMode.VelocityChange);
    }

    public void OnBombed(Vector3 dir)
    {
        OnOpenRagdoll();
        AddBigForceOnRagoll(dir);
    }

    /// Back at the start position and rotation, standing still.
    public void ResetPotAndRotation()
    {
        transform.position = initPot;
        transform.rotation = initRotation;
        pMC.PauseMove();
    }
}
