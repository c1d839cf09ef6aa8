/*
 * Manages the endless-mode challenge task. Sixty MTask objects are built in three level blocks of
 * twenty. A task id is drawn at random from a pool so that ids do not repeat until the pool
 * empties and refills, and the id is mapped to the task in the current level's block. Progress
 * reports reach the current task only while curTaskValid is set. Completion rewards the player,
 * clears the flag and forwards to the level task manager, which may end the level with victory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChallengeTaskManager
{
    public const int TASK_NUM = 20;
    public const int TASk_LEVEL = 3;
    MTask curTask;

    bool curTaskValid;

    public MTask CurTask
    {
        get { return curTask; }
    }

    // 总共60个，curLv决定 id = lv*20
    MTask[] allTask = new MTask[TASK_NUM * TASk_LEVEL];
    /// <summary>
    /// Ids 0 to 19 not yet drawn in the current cycle.
    /// </summary>
    List<int> leftTaskId = new List<int>();

    public int CurLv
    {
        get {
            int playerLv = GameInstance.Instance().GetPlayLv();
            // Integer division, then clamped to 0..2. With a divisor of 10, player level 25 gives
            // 2, and level 35 gives 3, which is clamped to 2.
            int lv = playerLv / (DiaryManager.DIARY_NUM / 3);
            return Mathf.Clamp(lv, 0, 2);
        }
    }

    public ChallengeTaskManager()
    {
        for (int i = 0; i < TASk_LEVEL; i++)
        {
            for (int j = 0; j < TASK_NUM; j++)
            {
                int id = j;
                int lv = i;
                TaskRecord record = new TaskRecord(id, lv);
                // The data index uses the same layout as allTask, so the data rows must be grouped
                // by level. TaskData.LoadData must have run before this constructor.
                TaskData data = TaskData.challengeTaskDatas[TASK_NUM * lv + id];
                allTask[lv * TASK_NUM + id] = new MTask(id, lv, record, data);
            }
        }

        Init();
    }

    void TestTask()
    {
        GetRandomTask();
    }

    public void Init()
    {
        InitLeftTaskId();
    }

    void InitLeftTaskId()
    {
        leftTaskId.Clear();
        for (int i = 0; i < ChallengeTaskManager.TASK_NUM; i++)
        {
            leftTaskId.Add(i);
        }
    }

    /// <summary>
    /// Always returns ELIMINATIONG. It leaves the pool untouched and applies no task condition.
    /// </summary>
    public int GetTutorialTaskId()
    {
        SoundManager.Instance().PlaySound2D(10, 1f);
        int taskId = CTVisitId.ELIMINATIONG;
        curTask = GetTask(taskId);
        curTask.Init();
        curTaskValid = true;
        return taskId;
    }
   
    public int GetRandomTask()
    {
        // play sound
        SoundManager.Instance().PlaySound2D(10, 1f);

        int count = leftTaskId.Count;
        // Refilling when the pool is empty keeps Random.Range from being given an empty range. Its
        // int upper bound is exclusive, so randomId falls in 0..count-1.
        if (count == 0)
        {
            InitLeftTaskId();
        }
        count = leftTaskId.Count;
        int randomId = UnityEngine.Random.Range(0, count);
        int taskId = leftTaskId[randomId];
        //-----新产品 替换task
        taskId = CTVisitId.SetLowQualityDevicesTask(taskId);
        leftTaskId.RemoveAt(randomId);
        curTask = GetTask(taskId);
        curTask.Init();
        curTaskValid = true;
        SetTaskCondition(taskId);
        return taskId;
    }

    /// <summary>
    /// Only DEFENSE_BASE and ASSASSINATION_DEFIANCE start a world event when chosen.
    /// </summary>
    void SetTaskCondition(int id)
    {
        //护仓
        if (id == CTVisitId.DEFENSE_BASE)
        {
            SimulatorWorldController.instance.barnController.StartAttacked();
        }
        //反击暗杀
        else if (id == CTVisitId.ASSASSINATION_DEFIANCE)
        {
            GameInstance.Instance().lvMgr.StartAssassination();
        }
    }

    //换日期失败
    public void CheckSpecialDayTaskFaild()
    {
        if (!curTaskValid)
        {
            return;
        }
        MTask testTas = GetTask(CTVisitId.ON_AIRCONDITION);       
        // Matching is by m_Id alone, so it holds even if CurLv has changed since the task was
        // drawn.
        if (testTas.m_Id == curTask.m_Id)
        {
            //失败
            PlayPanel.Instance().cTaskPanelMgr.StartMove_Hide();
            SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.ShowOuter(18);
        }
    }

    public void CheckTaskProgress(int visiteId, int addNum)
    {
        if (!GameInstance.Instance().IsEndlessMode())
        {
            return;
        }
        if (!curTaskValid)
        {
            return;
        }
        MTask task = GetTask(visiteId);
        if (task.m_Id == curTask.m_Id)
        {
            curTask.AddNum(addNum);
            PlayPanel.Instance().UpdateUI_Task();
        }
        // This runs even when visiteId did not match. Clearing curTaskValid below keeps the reward
        // from being paid again on later calls.
        if (curTask.IsCompleted)
        {
            Reward();
            curTaskValid = false;
            GameData.Instance().gRunningData.finishedTaskNum++;
            //新产品,play sound
            SoundManager.Instance().PlaySound2D(10, 1f);
            SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.ShowOuter(29);

            // This returns true only if the current level task is COMPLETED_CHALLENGETASK and its
            // target has been reached.
            if (GameInstance.Instance().TaskMgr.lvTaskMgr.CheckLvTaskCompleted(LTVisitId.COMPLETED_CHALLENGETASK, 1))
            {
                SimulatorWorldController.instance.OnVictory();
            }
        }
    }

    public MTask GetTask(int id)
    {
        // id must be 0..19. For example, level 1 with id 5 gives index 25.
        return allTask[CurLv * TASK_NUM + id];
    }

    public void Reward()
    {
        //information
        SimulatorWorldController.instance.IHM.OnInteract(string.Empty, InteractAction.COMPLETED_TASK);
        SimulatorWorldController.instance.BPC.Reward(curTask, 2.8f);
        GameInstance.Instance().TaskMgr.dailyTaskMgr.CheckTaskProgress(DTVisitId.COMPLISH_TASK, 1);
        GameInstance.Instance().AchMgr.CheckNewUnlock(0, 1);
    }

    /// <summary>
    /// Percentages are converted to fractions, so an AddHP of 50 becomes 0.5. The coins play a
    /// pooled fly animation from the UI camera to the coin end point and are added to permanent
    /// data.
    /// </summary>
    public void RewardDelay(float time)
    {
        int expNum = curTask.AddExp;
        SimulatorWorldController.instance.RoleAddExp(expNum);

        float addHpPercent = curTask.AddHP / 100f;
        float addHungerPercent = curTask.AddHunger / 100f;
        SimulatorWorldController.instance.BPC.AddHpAndHunger_ByPercent(addHpPercent, addHungerPercent);
        PlayPanel.Instance().UpdateUI();

        //------dynamic bonus-------
        int coinNum = curTask.AddCoin;
        DBData data = DynamicBonusEffect.Instance().pool_DBData.Obtain();
        data.num = coinNum;
        data.startPot = UICamera.mainCamera.transform.position;
        data.endPot = MainPanelManager.Instance().GetDynamicEffectEndPot(DynamicEffectType.COIN);
        data.startScale = Vector3.one;
        data.endScale = Vector3.one;
        data.type = DynamicEffectType.COIN;
        DynamicBonusEffect.Instance().StartAnimation(data);
        GameData.Instance().permanentData.AddCoinNum(coinNum);
    }

    public void LoadLastNotCompletedTask(TaskRecord record)
    {
        if (record == null)
        {
            return;
        }

        // Init is not called, so the saved progress is kept. Remove has no effect if the id is no
        // longer in the pool.
        int id = record.m_Id;
        MTask curTask = GetTask(id);
        curTaskValid = true;
        leftTaskId.Remove(id);
        curTask.M_Record = record;
        this.curTask = curTask;

        SetTaskCondition(id);
    }

    public TaskRecord GetCurTaskRecord()
    {
        // Returns null until a task has been chosen or loaded.
        return curTask == null ? null : curTask.M_Record;
    }
}
