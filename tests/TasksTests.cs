// Tasks: challenge tasks (J5), level tasks (J6), daily tasks (J7), slot draw (J12), talk lines (J13),
// then the rules they rest on.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TasksTests
{
    static ChallengeTaskManager Ctm()
    {
        return GameInstance.Instance().TaskMgr.challengeTaskMgr;
    }

    // J5: a finished challenge task pays its coins and exp once, after the delay; the next draw differs and is saved on quit.
    [Fact]
    public void ChallengeTaskRewardsOnceAndNextDrawDiffers()
    {
        TestScene.Start("endless");
        GameData gd = GameData.Instance();
        MTask task = Ctm().CurTask;
        int coins = gd.permanentData.coinNum;
        int exp = gd.depotData.dataRole.exp;

        Ctm().CheckTaskProgress(task.m_Id, task.TargetNum);
        Ctm().CheckTaskProgress(task.m_Id, 1);
        Assert.True(task.IsCompleted);
        Assert.Equal(1, gd.gRunningData.finishedTaskNum);
        TestScene.Frames(60);

        Assert.Equal(coins + task.AddCoin, gd.permanentData.coinNum);
        Assert.Equal(exp + task.AddExp, gd.depotData.dataRole.exp);
        Assert.NotEqual(task.m_Id, Ctm().CurTask.m_Id);
        EngineHost.SendAppMessage("OnApplicationQuit");   // the quit saves the task now drawn
        Assert.Same(Ctm().GetCurTaskRecord(), gd.depotData.curTaskRecord);
        Assert.Equal(1, GameInstance.Instance().TaskMgr.dailyTaskMgr.GetTask(DTVisitId.COMPLISH_TASK).CurNum);
    }

    // J3, J6: the level task counts only its own id and wins at the diary's target, after the delay.
    [Fact]
    public void LevelTaskReachingItsTargetWins()
    {
        TestScene.Start("story", 1);
        Diary diary = GameInstance.Instance().DiaryMgr.GetDiary(1);
        LvTaskManager lvm = GameInstance.Instance().TaskMgr.lvTaskMgr;
        Assert.Equal(diary.TaskId, lvm.CurTask.m_Id);

        Assert.False(lvm.CheckLvTaskCompleted(LTVisitId.PICKUP_COINS, 100));
        for (int i = 1; i < diary.TaskNum; i++)
        {
            Assert.False(lvm.CheckLvTaskCompleted(diary.TaskId, 1));
        }
        Assert.True(lvm.CheckLvTaskCompleted(diary.TaskId, 1));
        Assert.Contains("[99ff00]" + diary.TaskNum + "/" + diary.TaskNum + "[-]", Scene.Screen());

        // The level task panel shown at the start pauses play until it is closed.
        Scene.Send("LvTaskPanel", "OnHide", null);
        SimulatorWorldController.instance.OnVictory();
        TestScene.Frames(38);
        Assert.Equal(GameResultState.EMPTY, GameState.Instance().M_GameResultState);
        TestScene.Frames(3);
        Assert.Equal(GameResultState.VICTORY, GameState.Instance().M_GameResultState);
        Assert.True(diary.IsPass);
    }

    // J6: a defense level brings the barn attackers, an assassination level the boss.
    [Theory]
    [InlineData(3, "EnemyBarn", "EnemyBoss")]
    [InlineData(5, "EnemyBoss", "EnemyBarn")]
    public void LevelTaskStartsItsCondition(int diaryId, string comes, string staysAway)
    {
        TestScene.Start("story", diaryId);
        Assert.NotNull(GameObject.Find(comes));
        Assert.Null(GameObject.Find(staysAway));
    }

    // J7: a daily task's claim button takes no click until the task is done, then pays once; the mark survives Save/Load.
    [Fact]
    public void ClaimedDailyTaskIsPaidMarkedAndSaved()
    {
        TestScene.Start("endless");
        GameData gd = GameData.Instance();
        DailyTaskManager dtm = GameInstance.Instance().TaskMgr.dailyTaskMgr;
        MTask task = dtm.GetTask(DTVisitId.ELIMINATE_ALINE);
        DailyTaskPanelManager panel = ResourceMgr.Instance().dailyTaskPanel_GameObject.GetComponent<DailyTaskPanelManager>();
        panel.OnShow();
        Assert.Equal(DailyTaskManager.TASK_NUM, panel.GetComponentsInChildren<DailyTaskItem>(true).Length);
        int coins = gd.permanentData.coinNum;
        int exp = gd.depotData.dataRole.exp;
        Scene.Send("DailyTaskItem3/TaskClaim", "OnClick", null);
        Assert.Equal(coins, gd.permanentData.coinNum);
        dtm.CheckTaskProgress(DTVisitId.ELIMINATE_ALINE, task.TargetNum);
        Assert.True(dtm.HaveRewardTaskItem());
        panel.UpdateUI();
        Scene.Send("DailyTaskItem3/TaskClaim", "OnClick", null);
        Scene.Send("DailyTaskItem3/TaskClaim", "OnClick", null);

        Assert.Equal(coins + task.AddCoin, gd.permanentData.coinNum);
        Assert.Equal(exp + task.AddExp, gd.depotData.dataRole.exp);
        Assert.True(task.IsReward);
        Assert.Equal(DTVisitId.STAR_DAY, dtm.GetFirstRewardTaskId());   // the only one left
        Assert.Equal(DailyTaskManager.TASK_NUM, dtm.tasks.Length);

        typeof(GameData).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TaskRecord saved = GameData.Load().depotData.GetData_DailyTask(DTVisitId.ELIMINATE_ALINE);
        Assert.True(saved.m_Reward && saved.m_Completed);
        Assert.Equal(coins + task.AddCoin, GameData.Instance().permanentData.coinNum);
    }

    // J12: a slot of probability 0 never comes up.
    [Fact]
    public void ZeroProbabilitySlotNeverDrawn()
    {
        TestScene.SetUp();
        SlotManager slotMgr = GameInstance.Instance().SlotMgr;
        int zero = System.Array.FindIndex(slotMgr.slots, s => s.Probability == 0);
        Assert.True(zero >= 0);
        HashSet<int> drawn = new HashSet<int>();
        for (int i = 0; i < 5000; i++)
        {
            drawn.Add(slotMgr.GetRandomId());
        }
        Assert.DoesNotContain(zero, drawn);
        Assert.Equal(SlotManager.NUM - 1, drawn.Count);
    }

    // J13: ShowOuter shows one of the three lines of its event; the bull's own lines come in turn.
    [Fact]
    public void TalkLinesOfEventsAndSelfInTurn()
    {
        TestScene.Start("endless");
        SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.ShowOuter(TalkingManager.HUNGER_BELOW_50);
        string screen = Scene.Screen();
        bool shown = false;
        for (int k = 0; k < TalkingManager.OUTER_PER_NUM; k++)
        {
            shown |= screen.Contains(CTalkingData.GetCTalkingData_Outer(TalkingManager.HUNGER_BELOW_50, k).m_Dsp);
        }
        Assert.True(shown);

        int n = GameData.Instance().settingData.talkingId;
        Assert.Equal(CTalkingData.GetCTalkingData_Self(n % TalkingManager.SELF_NUM, 0).m_Dsp, TalkingManager.GetSelfTalking(0));
        Assert.Equal(CTalkingData.GetCTalkingData_Self((n + 1) % TalkingManager.SELF_NUM, 0).m_Dsp, TalkingManager.GetSelfTalking(0));
        Assert.Equal(n + 2, GameData.Instance().settingData.talkingId);
    }

    // Rules: 20 draws give the 20 ids, then the pool refills; the worst tier swaps listed ids for SCORE_CHALLENGE.
    [Fact]
    public void DrawsCoverAllIdsAndWorstTierSwaps()
    {
        TestScene.Start("endless");
        HashSet<int> ids = new HashSet<int>();
        Ctm().Init();
        for (int i = 0; i < ChallengeTaskManager.TASK_NUM; i++)
        {
            ids.Add(Ctm().GetRandomTask());
        }
        Assert.Equal(ChallengeTaskManager.TASK_NUM, ids.Count);
        Assert.InRange(Ctm().GetRandomTask(), 0, ChallengeTaskManager.TASK_NUM - 1);

        int[] swapped = { 2, 3, CTVisitId.FUTURE_STAR, CTVisitId.ASSASSINATION_DEFIANCE, CTVisitId.BECOME_SHOOTER,
            CTVisitId.LONG_RANGE_SHOOTER, CTVisitId.BULL_FIGHT, CTVisitId.DEFENSE_BASE };
        PerformanceUtil.IsWorstConfigure = true;
        try
        {
            List<int> draws = new List<int>();
            Ctm().Init();
            for (int i = 0; i < ChallengeTaskManager.TASK_NUM; i++)
            {
                draws.Add(Ctm().GetRandomTask());
            }
            Assert.DoesNotContain(draws, id => System.Array.IndexOf(swapped, id) >= 0);
            Assert.Equal(swapped.Length + 1, draws.FindAll(id => id == CTVisitId.SCORE_CHALLENGE).Count);
        }
        finally
        {
            PerformanceUtil.IsWorstConfigure = false;
        }
    }

    // Rules: the tier follows the player level (DIARY_NUM / 3 levels a tier, clamped at tier 2).
    [Fact]
    public void TierFollowsPlayerLevel()
    {
        TestScene.SetUp();
        DataRole role = GameData.Instance().depotData.dataRole;
        int span = DiaryManager.DIARY_NUM / 3;
        int[] lvs = { 1, span, 100 };
        int[] tiers = { 0, 1, 2 };
        for (int i = 0; i < lvs.Length; i++)
        {
            role.lv = lvs[i];
            Assert.Equal(tiers[i], Ctm().CurLv);
            MTask task = Ctm().GetTask(CTVisitId.ELIMINATIONG);
            Assert.Equal(tiers[i], task.m_Lv);
            Assert.Equal(TaskData.challengeTaskDatas[tiers[i] * ChallengeTaskManager.TASK_NUM + CTVisitId.ELIMINATIONG].m_Target, task.TargetNum);
        }
    }

    // Rules: progress stops at the target (the panel shows target/target); a restored saved task keeps counting.
    [Fact]
    public void ProgressCappedAndRestoredTaskCounts()
    {
        TestScene.SetUp();
        TaskRecord record = new TaskRecord(CTVisitId.TROUBLE_CAUSER, 0);
        record.m_Num = 1;
        GameData.Instance().depotData.curTaskRecord = record;
        Scene.StartGame("endless", 1);
        Assert.Same(record, Ctm().GetCurTaskRecord());
        Ctm().CheckTaskProgress(CTVisitId.TROUBLE_CAUSER, 1);
        Assert.Equal(2, Ctm().CurTask.CurNum);

        MTask task = Ctm().CurTask;
        Ctm().CheckTaskProgress(task.m_Id, task.TargetNum + 5);
        Assert.Equal(task.TargetNum, task.CurNum);
        Assert.True(task.IsCompleted);
        Assert.Contains("[99ff00]" + task.TargetNum + "/" + task.TargetNum + "[-]", Scene.Screen());
    }

    // J7: the day's first start, a weapon built from its parts and a won level's score move their daily rows; each finished row counts for achievement 15.
    [Fact]
    public void DailyRowsMoveWhereTheGameDoesTheirAction()
    {
        TestScene.Start("story", 1);
        GameInstance gi = GameInstance.Instance();
        DailyTaskManager dtm = gi.TaskMgr.dailyTaskMgr;
        Assert.True(dtm.GetTask(DTVisitId.STAR_DAY).IsCompleted);
        GameData.Instance().depotData.Add_Parts_Num(0, 3);   // weapon 0 is built
        Assert.True(dtm.GetTask(DTVisitId.EQUIPMENT_UPGRADE).IsCompleted);
        Assert.Equal(2, gi.AchMgr.achs[15].CurNum);
        Scene.Send("LvTaskPanel", "OnHide", null);
        TestScene.Frames(1);
        SimulatorWorldController.instance.OnVictory();
        TestScene.Frames(50);
        Assert.True(dtm.GetTask(DTVisitId.SCORE_CHALLENGE).CurNum > 0);
    }

    // Kinds are fed where their action happens: a jump beside the mattress counts nothing, three
    // landings on it finish Bounce and pay it.
    [Fact]
    public void MattressLandingsFeedBounce()
    {
        TestScene.SetUp();
        GameData.Instance().depotData.curTaskRecord = new TaskRecord(CTVisitId.CHNALLENGE_MATTERSS, 0);
        Scene.StartGame("endless", 1);
        for (int i = 0; i < 4; i++)
        {
            Scene.Send("SimulatorWorld", "OnJump", null);
            TestScene.Frames(10);
            Assert.Equal(i, Ctm().CurTask.CurNum);
            SimulatorWorldController.instance.BPC.transform.position = new Vector3(10f, 0f, 0f);
        }
        TestScene.Frames(30);
        Assert.Equal(50, GameData.Instance().permanentData.coinNum);
    }
}
