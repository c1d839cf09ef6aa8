using UnityEngine;

/// <summary>
/// A world object of a challenge task (cannon, spring mattress, spin jumper, treadmill, air
/// conditioner, basketball frame): counts its task and achievement (0 = none) each time the bull
/// lands on it (mattress, spin jumper) or comes onto it (the others but the frame, which counts a
/// flung thing let go in it: BullPlayerController.OnTongue).
/// </summary>
public class ChallengeObject : MonoBehaviour
{
    public int taskId;
    public int achId;
    public float radius = 2f;

    bool wasOn;
    bool wasJumping;

    void Update()
    {
        BullPlayerController bPC = SimulatorWorldController.instance.BPC;
        if (GameInstance.Instance().IsPause())
        {
            return;
        }
        bool on = Near(bPC.ActualPot);
        bool landing = taskId == CTVisitId.CHNALLENGE_MATTERSS || taskId == CTVisitId.ROTARY_DISK;
        if (on && taskId != CTVisitId.FUTURE_STAR && (landing ? wasJumping && !bPC.IsJumping : !wasOn))
        {
            Use();
        }
        wasOn = on;
        wasJumping = bPC.IsJumping;
    }

    public bool Near(Vector3 pot)
    {
        return (pot - transform.position).sqrMagnitude < radius * radius;
    }

    public void Use()
    {
        GameInstance.Instance().TaskMgr.challengeTaskMgr.CheckTaskProgress(taskId, 1);
        if (achId != 0)
        {
            GameInstance.Instance().AchMgr.CheckNewUnlock(achId, 1);
        }
    }
}
