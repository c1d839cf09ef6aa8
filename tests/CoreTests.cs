// CORE: the start (J1), ResourceMgr's pools (J26), the save, the delay events and the tutorial
// step list.
using System.Reflection;
using UnityEngine;
using Xunit;

public class CoreTests
{
    // Drops the loaded save, so the next GameData.Instance() reads the file again.
    static void ForgetSave()
    {
        typeof(GameData).GetField("m_Instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    [Fact]
    public void J1_StartLoadsDatasSaveManagersAndWakesTheWorld()
    {
        TestScene.Start("endless");
        GameInstance gi = GameInstance.Instance();

        Assert.NotNull(TaskData.challengeTaskDatas[59]);
        Assert.NotNull(SlotData.GetData(SlotManager.NUM - 1));
        Assert.False(string.IsNullOrEmpty(TalkingManager.GetOuterTalking(TalkingManager.HUNGER_BELOW_20)));
        Assert.NotNull(gi.AchMgr.achs[19]);
        Assert.NotNull(gi.DiaryMgr.GetDiary(DiaryManager.DIARY_NUM - 1));
        Assert.NotNull(gi.BackpackMgr.weapons[BackpackManager.WEAPON_NUM - 1]);
        Assert.NotNull(gi.SlotMgr);
        Assert.NotNull(gi.DelayEventMgr);
        Assert.NotNull(gi.AchPanelMgr);
        Assert.NotNull(ResourceMgr.Instance().backpackPanel_GameObject.GetComponent<BackpackPanelManager>());
        Assert.NotNull(ResourceMgr.Instance().dailyTaskPanel_GameObject.GetComponent<DailyTaskPanelManager>());
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "save.json")));

        // The play world woke up and endless play began with a challenge task.
        SimulatorWorldController swc = SimulatorWorldController.instance;
        Assert.NotNull(swc);
        Assert.NotNull(swc.BPC);
        Assert.Same(swc.lvEditor, gi.lvMgr);
        Assert.True(gi.IsEndlessMode());
        Assert.False(gi.IsLoading);
        Assert.NotNull(gi.TaskMgr.challengeTaskMgr.CurTask);
    }

    [Fact]
    public void J26_PoolsObtainObjectsMadeFromTheRegisteredPrefabs()
    {
        TestScene.Start("endless");
        ResourceMgr rm = ResourceMgr.Instance();

        EnemyAttackShell shell = rm.GetEnemyAttackShell(0, 0);
        Assert.StartsWith("EnemyAttackShell_0", shell.gameObject.name);
        FoodController food = rm.GetFoodController(ResourceMgr.BRAIN_ID);
        Assert.Equal(ResourceMgr.BRAIN_ID, food.Id);
        Assert.NotSame(food, rm.GetFoodController(ResourceMgr.BRAIN_ID));

        // Five chests at start, one more made when they run out; a freed one comes back.
        ChestController[] chests = new ChestController[ResourceMgr.CHEST_INIT_NUM + 1];
        for (int i = 0; i < chests.Length; i++)
        {
            chests[i] = rm.GetChestController();
            Assert.NotNull(chests[i]);
        }
        Assert.Equal(chests.Length, new System.Collections.Generic.HashSet<ChestController>(chests).Count);
        rm.m_ChestController_Pools.Free(chests[2]);
        Assert.Same(chests[2], rm.GetChestController());

        Assert.NotNull(rm.bomb_Prefab);
        Assert.NotNull(rm.terrainMtl_Complex);
    }

    [Fact]
    public void SaveLoadRoundTripKeepsWhatPlayWrote()
    {
        TestScene.SetUp();
        GameData gd = GameData.Instance();
        gd.permanentData.AddCoinNum(120);
        gd.permanentData.AddGemNum(7);
        gd.depotData.lastPlayDiaryId = 3;
        gd.depotData.Add_Parts_Num(11, 2);
        Assert.True(gd.depotData.dataRole.AddExp(150));
        gd.depotData.GetData_DailyTask(4).m_Num = 2;
        gd.depotData.curTaskRecord = new TaskRecord(5, 1);
        gd.settingData.talkingId = 9;
        gd.Save();

        ForgetSave();
        GameData loaded = GameData.Instance();
        Assert.NotSame(gd, loaded);
        Assert.Equal(120, loaded.permanentData.coinNum);
        Assert.Equal(7, loaded.permanentData.gemNum);
        Assert.Equal(3, loaded.depotData.lastPlayDiaryId);
        Assert.Equal(2, loaded.depotData.parts[11]);
        Assert.Equal(2, loaded.depotData.dataRole.lv);
        Assert.Equal(0.25f, loaded.depotData.dataRole.GetLvProgress());
        Assert.Equal(2, loaded.depotData.GetData_DailyTask(4).m_Num);
        Assert.Equal(5, loaded.GetCurTaskRecord().m_Id);
        Assert.Equal(9, loaded.settingData.talkingId);
        // A finished challenge task is not restored.
        loaded.depotData.curTaskRecord.m_Completed = true;
        Assert.Null(loaded.GetCurTaskRecord());
    }

    [Fact]
    public void NewCalendarDayCountsABonusDayAndClearsTheDailyRecordsOnce()
    {
        TestScene.SetUp();
        GameData gd = GameData.Instance();
        Assert.Equal(1, gd.permanentData.dailyBonusDays);
        gd.permanentData.lastDay = "2000-01-01";
        gd.permanentData.isDailyBonused = true;
        gd.depotData.GetData_DailyTask(0).m_Num = 2;
        gd.Save();
        ForgetSave();

        Scene.StartGame("endless", 1);
        gd = GameData.Instance();
        Assert.Equal(2, gd.permanentData.dailyBonusDays);
        Assert.False(gd.permanentData.isDailyBonused);
        Assert.Equal(1, GameInstance.Instance().TaskMgr.dailyTaskMgr.GetTask(0).CurNum);   // cleared, then today's start

        // The same day again changes nothing.
        gd.permanentData.isDailyBonused = true;
        gd.Save();
        ForgetSave();
        Assert.Equal(2, GameData.Instance().permanentData.dailyBonusDays);
        Assert.True(GameData.Instance().permanentData.isDailyBonused);
    }

    [Fact]
    public void DelayEventFiresOnceAfterItsDelayAndWaitsWhilePaused()
    {
        TestScene.Start("endless");
        GameInstance gi = GameInstance.Instance();
        int fired = 0;
        DelayEvent e = DelayEvent.Instance().pools.Obtain();
        e.delayTime = 0.45f;
        e.OnDelay = () => fired++;
        gi.DelayEventMgr.AddDelayEvent(e);

        gi.Pause();
        TestScene.Frames(10);
        Assert.Equal(0, fired);

        gi.Resume();
        TestScene.Frames(4);
        Assert.Equal(0, fired);
        TestScene.Frames(1);
        Assert.Equal(1, fired);
        TestScene.Frames(10);
        Assert.Equal(1, fired);
        // The event went back to the pool.
        Assert.Same(e, DelayEvent.Instance().pools.Obtain());
    }

    [Fact]
    public void TutorialStepsMoveOnOnlyWhenTheirStepIsCurrent()
    {
        TestScene.Start("story", 0);
        Assert.True(GameInstance.Instance().IsTutorialLv());
        UILabel dsp = TutorialPanelManager.Instance().dsp_Label;

        // The level task panel's show ends: the first step asks for an attack.
        TestScene.Frames(20);
        Assert.Contains("ATTACK", dsp.text);
        Scene.Send("SimulatorWorld", "OnJump", null);
        Assert.Contains("ATTACK", dsp.text);
        Scene.Send("SimulatorWorld", "OnAttack", null);
        Assert.Contains("JUMP", dsp.text);
        Scene.Send("SimulatorWorld", "OnJump", null);
        Assert.Contains("TONGUE", dsp.text);
    }
}
