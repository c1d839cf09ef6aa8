using UnityEngine;

/// <summary>
/// The player's per-frame logic, run by SimulatorWorldController while the game is not paused:
/// walking along the stick direction, the jump, and a body held on the tongue.
/// </summary>
public class BullPlayer
{
    SimulatorWorldController swc;
    // seconds of the current run and in the air not yet counted for the challenge
    float runTime;
    float airTime;
    bool running;

    public BullPlayer(SimulatorWorldController swc)
    {
        this.swc = swc;
    }

    public void Update()
    {
        BullPlayerController bPC = swc.BPC;
        PlayerSetting setting = SimulatorWorldController.playerSetting;
        float dt = Time.deltaTime;
        Transform tf = bPC.transform;

        Vector3 dir = bPC.moveDirection;
        dir.y = 0;
        if (dir.sqrMagnitude > 1)
        {
            dir.Normalize();
        }
        Vector3 pot = tf.position + dir * setting.walkSpeed * dt;
        if (dir.sqrMagnitude > 0)
        {
            tf.forward = dir;
        }

        // Jump: rises with jumpVelocity and falls back to the ground height.
        if (bPC.IsJumping)
        {
            pot.y += bPC.jumpVelocity * dt;
            bPC.jumpVelocity -= setting.gravity * dt;
            if (pot.y <= bPC.GroundY)
            {
                pot.y = bPC.GroundY;
                bPC.IsJumping = false;
            }
        }
        tf.position = pot;
        if (dir.sqrMagnitude > 0)
        {
            runTime = CountSeconds(CTVisitId.ALL_THE_WAY, runTime + dt);
            running = true;
        }
        else if (running)
        {
            // a stop breaks the run: its count starts again
            ChallengeTaskManager ctm = GameInstance.Instance().TaskMgr.challengeTaskMgr;
            ctm.CheckTaskProgress(CTVisitId.ALL_THE_WAY, -ctm.GetTask(CTVisitId.ALL_THE_WAY).CurNum);
            runTime = 0;
            running = false;
        }
        airTime = bPC.IsJumping ? CountSeconds(CTVisitId.STAY_IN_AIR, airTime + dt) : airTime;

        // The grabbed body is carried in front of the head.
        Rigidbody grabbed = bPC.GrabbedBody;
        if (grabbed != null)
        {
            grabbed.transform.position = bPC.ActualCenter + tf.forward;
        }
    }

    static float CountSeconds(int taskId, float time)
    {
        if (time >= 1f)
        {
            GameInstance.Instance().TaskMgr.challengeTaskMgr.CheckTaskProgress(taskId, 1);
            time -= 1f;
        }
        return time;
    }
}
