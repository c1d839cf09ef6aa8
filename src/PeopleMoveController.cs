using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Walks a person: along a list of points (patrol or way back), or toward a target whose
/// directions the owner sets on the motor each frame (StartMoveToTarget). Reaching the last point
/// of a route that does not loop calls onArriveTargetPot.
/// </summary>
public class PeopleMoveController : MonoBehaviour
{
    public delegate void OnArriveTargetPot();
    public OnArriveTargetPot onArriveTargetPot;

    public float walkSpeed = 3f;
    // a point counts as reached within this distance (XZ)
    public float arriveDst = 0.5f;

    public PeopleMotor motor = new PeopleMotor();

    List<Vector3> route = new List<Vector3>();
    bool pingPong;
    bool loop;
    int curId;
    int step = 1;

    bool isMoving;
    bool isFollowRoute;

    public bool IsMoving
    {
        get { return isMoving; }
    }

    public void StartMove(List<Vector3> points, bool pingPong, bool loop, MoveType moveType)
    {
        route.Clear();
        route.AddRange(points);
        this.pingPong = pingPong;
        this.loop = loop;
        curId = route.Count > 0 ? GetClosestPoint(route, transform.position) : 0;
        step = 1;
        isFollowRoute = true;
        isMoving = route.Count > 0;
    }

    public void StartMoveToTarget(MoveType moveType)
    {
        isFollowRoute = false;
        isMoving = true;
    }

    public void PauseMove()
    {
        isMoving = false;
        motor.Stop();
        if (rigidbody != null)
        {
            rigidbody.velocity = Vector3.zero;
        }
    }

    public int GetClosestPoint(List<Vector3> points, Vector3 pot)
    {
        int closest = 0;
        float minSqr = float.MaxValue;
        for (int i = 0; i < points.Count; i++)
        {
            float sqr = (points[i] - pot).sqrMagnitude;
            if (sqr < minSqr)
            {
                minSqr = sqr;
                closest = i;
            }
        }
        return closest;
    }

    void Update()
    {
        if (!isMoving || !isFollowRoute)
        {
            return;
        }
        Vector3 v = route[curId] - transform.position;
        v.y = 0;
        if (v.sqrMagnitude > arriveDst * arriveDst)
        {
            motor.movementDirection = v.normalized;
            motor.facingDirection = v.normalized;
            return;
        }
        NextPoint();
    }

    void NextPoint()
    {
        int next = curId + step;
        if (next >= route.Count || next < 0)
        {
            if (!loop)
            {
                PauseMove();
                if (onArriveTargetPot != null)
                {
                    onArriveTargetPot();
                }
                return;
            }
            if (pingPong)
            {
                step = -step;
                next = curId + step;
            }
            else
            {
                next = 0;
            }
        }
        curId = Mathf.Clamp(next, 0, route.Count - 1);
    }

    void FixedUpdate()
    {
        if (isMoving && !GameInstance.Instance().IsPause())
        {
            motor.Move(transform, rigidbody, walkSpeed);
        }
        else if (rigidbody != null)
        {
            rigidbody.velocity = Vector3.zero;
        }
    }
}

/// <summary>
/// Drives a person's body: it goes along movementDirection (length up to 1 scales the speed) and
/// turns to facingDirection.
/// </summary>
public class PeopleMotor
{
    /// The direction the person will try to move in.
    public Vector3 movementDirection;
    /// Where the person should face.
    public Vector3 facingDirection;

    public float turningSpeed = 10f;

    public void Stop()
    {
        movementDirection = Vector3.zero;
        facingDirection = Vector3.zero;
    }

    public void Move(Transform tf, Rigidbody body, float speed)
    {
        Vector3 velocity = movementDirection * speed;
        velocity.y = 0;
        // a body is moved by the engine, else the transform here
        if (body != null)
        {
            body.velocity = velocity;
        }
        else
        {
            tf.position += velocity * Time.deltaTime;
        }
        Vector3 facing = facingDirection;
        facing.y = 0;
        if (facing != Vector3.zero)
        {
            tf.rotation = Quaternion.Slerp(tf.rotation, Quaternion.LookRotation(facing), Mathf.Clamp01(turningSpeed * Time.deltaTime));
        }
    }
}
