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

        // The last row of each data file was read.
        Assert.Equal(19, TaskData.challengeTaskDatas[59].m_Id);
        Assert.Equal(SlotManager.NUM - 1, SlotData.GetData(SlotManager.NUM - 1).m_Id);
        Assert.False(string.IsNullOrEmpty(TalkingManager.GetOuterTalking(TalkingManager.HUNGER_BELOW_20)));
        Assert.False(string.IsNullOrEmpty(gi.AchMgr.achs[19].Name));
        Assert.True(gi.DiaryMgr.GetDiary(DiaryManager.DIARY_NUM - 1).TaskNum > 0);
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "save.json")));

        // The world woke: its HUD shows the save's level and hamburgers and the first challenge task.
        TestScene.Frames(1);
        string screen = Scene.Screen();
        Assert.Contains("Lv: Lv 1", screen);
        Assert.Contains("Hamburger: x" + GameData.Instance().permanentData.hamburger, screen);
        Assert.Contains("TaskTitle: " + gi.TaskMgr.challengeTaskMgr.CurTask.Title, screen);
        Assert.Contains("HPLabel: HP 100%", screen);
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
