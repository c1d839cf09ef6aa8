using UnityEngine;

/// <summary>
/// Creates the challenge, daily and level task managers together. StartTask draws a random
/// challenge task.
/// </summary>
public class TaskManager
{
    public ChallengeTaskManager challengeTaskMgr;
    public DailyTaskManager dailyTaskMgr;
    public LvTaskManager lvTaskMgr;

    public TaskManager()
    {
        challengeTaskMgr = new ChallengeTaskManager();
        dailyTaskMgr = new DailyTaskManager();
        lvTaskMgr = new LvTaskManager();
    }

    public void StartTask()
    {
        challengeTaskMgr.GetRandomTask();
    }
}
