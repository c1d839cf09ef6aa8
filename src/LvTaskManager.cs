/*
 * Holds twelve level tasks with fresh records. StartLvTask selects one, gives it a target for this
 * level, resets its progress, and starts the barn attack or the assassination for the matching
 * ids. CheckLvTaskCompleted counts progress only while isStarting is true, a task is set and the
 * ids match. EndLvTask clears the current task.
 */
using UnityEngine;

public class LvTaskManager
{
    public const int TASK_NUM = 12;

    public MTask[] tasks;
    MTask curTask;
    /// <summary>
    /// Starts as true. While it is false, all level-task progress is ignored.
    /// </summary>
    bool isStarting = true;
    public LvTaskManager()
    {
        tasks = new MTask[TASK_NUM];
        for (int i = 0; i < TASK_NUM; i++)
        {
            TaskRecord record = new TaskRecord(i, 0);
            TaskData data = TaskData.lvTaskDatas[i];
            tasks[i] = new MTask(i, 0, record, data);
        }
    }

    public MTask CurTask
    {
        get { return curTask; }
    }

    public bool IsStarting
    {
        get { return isStarting; }
        set { isStarting = value; }
    }

    public void StartLvTask(int lv_TaskId, int lv_TargetNum)
    {
        curTask = GetTask(lv_TaskId);
        curTask.lv_TargetNum = lv_TargetNum;
        curTask.Init();
        //设置
        if (lv_TaskId == LTVisitId.DEFENSE_BASE)
        {
            SimulatorWorldController.instance.barnController.StartAttacked();
        }
        else if (lv_TaskId == LTVisitId.STOP_ASSASSINATION)
        {
            GameInstance.Instance().lvMgr.StartAssassination();   
        }
    }
    public void EndLvTask()
    {
        curTask = null;
    }

    /// <summary>
    /// 检查当前关卡任务是否完成, 是当前关卡任务返回true, 否则返回false
    /// </summary>
    public bool CheckLvTaskCompleted(int visitedId, int addNum)
    {
        if(! isStarting)
        {
            return false;
        }

        if (curTask == null)
        {
            return false;
        }
        if (curTask.m_Id != visitedId)
        {
            return false;
        }

        // This compares against lv_TargetNum with no clamping, so it returns true on every later
        // call once the target is reached.
        bool result = curTask.CheckLvTargetCompleted(addNum);
        
        PlayPanel.Instance().UpdateUI_Task();
        return result;
    }

    public MTask GetTask(int id)
    {
        return tasks[id];
    }
}
