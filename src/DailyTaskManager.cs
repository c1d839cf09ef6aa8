/*
 * Holds nine daily tasks built from saved depot records and TaskData.dailyTaskDatas. It adds
 * progress, reports newly completed tasks to achievements, and finds tasks that are completed but
 * not yet rewarded.
 */
using UnityEngine;

public class DailyTaskManager
{
	public const int TASK_NUM = 9;
	public MTask[] tasks;

	bool isNewDay; //设计是一天达成一次就好 isNewDay记录是不是新的一天

	public DailyTaskManager()
	{
		tasks = new MTask[TASK_NUM];
		for (int i = 0; i < TASK_NUM; i++)
		{
			TaskRecord record = GameData.Instance().depotData.GetData_DailyTask(i);
			TaskData data = TaskData.dailyTaskDatas[i];
			tasks[i] = new MTask(i, 0, record, data);
		}
	}

	void Test()
	{
		tasks[DTVisitId.SCORE_CHALLENGE].AddNum(100000000);
	}

	// 新的token，对日常任务都进行初始化，否则会出bug
	public void InitRecord()
	{
		for (int i = 0; i < tasks.Length; i++)
		{
			tasks[i].M_Record.Init();
		}
	}

	public void CheckTaskProgress(int visiteId, int addNum)
	{
		MTask task = GetTask(visiteId);
		// Completion is read before adding, so the achievement check fires only on the transition.
		// AddNum clamps the count and keeps the task completed, so later calls do not fire it
		// again.
		bool completed = task.IsCompleted;
		task.AddNum(addNum);
		if (!completed && task.IsCompleted)
		{
			GameInstance.Instance().AchMgr.CheckNewUnlock(15, 1);
		}
	}

	public MTask GetTask(int id)
	{
		return tasks[id];
	}
    public bool HaveRewardTaskItem()
    {
        for (int i = 0; i < tasks.Length; i++)
        {
            if (tasks[i].IsCompleted && ! tasks[i].IsReward)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the lowest such index, or -1 when none exists, which matches HaveRewardTaskItem
    /// returning false.
    /// </summary>
    public int GetFirstRewardTaskId()
    {
        for (int i = 0; i < tasks.Length; i++)
        {
            if (tasks[i].IsCompleted && !tasks[i].IsReward)
            {
                return i;
            }
        }
        return -1;
    }
}
