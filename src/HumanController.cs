using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A walking person with clips: its Animation, the speeds that part idle, walk and run, and its
/// patrol route (none: it stays at its start) with the way back to it.
/// </summary>
public class HumanController : PeopleController
{
    public Animation pAnimation;

    public float walk_Speed_Treshold = 0.3f;
    public float run_Speed_Treshold = 4f;

    public PatrolRoute patrolRoute;
    public MoveType patrolType = MoveType.WALK;

    protected List<Vector3> patrolRoute_Points = new List<Vector3>();
    protected List<Vector3> backRoute_Points = new List<Vector3>();

    public override void Init()
    {
        base.Init();
        if (pAnimation == null)
        {
            pAnimation = GetComponentInChildren<Animation>();
        }
    }

    public bool IsPatrol()
    {
        return patrolRoute != null;
    }

    public void ChangeAnimation(string name, float fadeTime)
    {
        pAnimation.CrossFade(name, fadeTime);
    }

    public void SetAnimationSpeed(string name, float speed)
    {
        pAnimation[name].speed = speed;
    }

    public void SetAnimationWrapMode(string name, WrapMode wrapMode)
    {
        pAnimation[name].wrapMode = wrapMode;
    }

    /// Stands still where it is.
    public void StopMove()
    {
        pMC.PauseMove();
    }

    public bool IsMoving
    {
        get { return pMC.IsMoving; }
    }
}
