// Widgets: distance hiding (J16), grid layers (J17), the navigation track (J18), the ask dialog
// (J21), pop-up panels (J22), the pulsing button (J23), the old touch UI (J24, J25), then the
// rules they rest on.
using System;
using HackBase;
using UnityEngine;
using Xunit;

public class WidgetsTests
{
    static BullPlayerController Bull
    {
        get { return SimulatorWorldController.instance.BPC; }
    }

    static int CellLayer(int cell)
    {
        return LayerMask.NameToLayer(cell.ToString());
    }

    // J16: the villagers 60 away are hidden at the first check, shown when the bull comes within 50
    // and hidden again once it leaves (a check each second).
    [Fact]
    public void J16_VillagerOutOfRangeIsHiddenAndShownBackInRange()
    {
        TestScene.Start("endless");
        GameObject villager = GameObject.Find("AI_People_HideNode0").transform.GetChild(0).gameObject;
        Assert.False(villager.activeSelf);

        Bull.transform.position = new Vector3(0f, 0f, -30f);
        TestScene.Frames(10);
        Assert.True(villager.activeSelf);

        Bull.transform.position = new Vector3(0f, 0f, 0f);
        TestScene.Frames(10);
        Assert.False(villager.activeSelf);
    }

    // J17: cells that are not neighbours stop colliding; the barn at (30, 30) is in column 2, row 1.
    [Fact]
    public void J17_FarCellsIgnoreEachOtherAndTheBarnTakesItsCellLayer()
    {
        TestScene.Start("endless");
        GameObject barn = GameObject.Find("Barn");
        Assert.Equal(CellLayer(6), barn.layer);
        Assert.False(ObjectLayerManager.IsAdjacent(0, 2) || ObjectLayerManager.IsAdjacent(3, 12));
        Assert.True(ObjectLayerManager.IsAdjacent(0, 5));
        // Moved to (-150, 0, -150) it takes cell 12's layer at the next update.
        barn.transform.position = new Vector3(-150f, 0f, -150f);
        ObjectLayerManager.UpdateLayer();
        Assert.Equal(CellLayer(12), barn.layer);
    }

    // J18: three p0/p1 lines; the track starts on line 1 (30 long), then line 2 (50), then line 0 (40).
    [Fact]
    public void J18_TrackLinesAndLengthsComeFromTheDrawLineChildren()
    {
        TestScene.Start("endless");
        Assert.Equal(3, Navigation.lineCount);
        Assert.Equal(20f, Navigation.lines[0].endPosition.x, 3);
        Assert.Equal(-70f, Navigation.lines[1].endPosition.z, 3);
        Assert.Equal(new float[] { 40f, 30f, 50f }, Array.ConvertAll(Navigation.lines, l => (float)Math.Round(l.length, 3)));
        Assert.Equal(new float[] { 80f, 0f, 30f }, Array.ConvertAll(Navigation.trackLengths, f => (float)Math.Round(f, 3)));
        Assert.Equal(120f, Navigation.totalLength, 3);
    }

    // J21: a question pauses, YES runs its callback, and the end of the close tween resumes.
    [Fact]
    public void J21_YesRunsItsCallbackAndCloseOverResumes()
    {
        TestScene.Start("endless");
        AskDlgManager dlg = DynamicBonusEffect.Instance().boxDlgMgr;
        bool yes = false;
        dlg.delegate_YES = delegate { yes = true; };
        dlg.OnShow("Open the box?");
        Assert.True(GameInstance.Instance().IsPause());
        Assert.Contains("Open the box?", Scene.Screen());
        Assert.NotNull(GameObject.Find("BoxDlgYES"));
        Assert.Null(GameObject.Find("BoxDlgOK"));
        TestScene.Frames(5);

        Scene.Send("BoxDlg", "OnYES", null);
        Assert.True(yes);
        Assert.True(GameInstance.Instance().IsPause());
        TestScene.Frames(5);
        Assert.False(GameInstance.Instance().IsPause());
        Assert.False(dlg.gameObject.activeSelf);
        Assert.False(dlg.IsShowing);
    }

    // J22: the pause button shows the panel (paused, a second show refused); back hides it and resumes.
    [Fact]
    public void J22_ShownPanelPausesRefusesASecondShowAndHidingResumes()
    {
        TestScene.Start("endless");
        PausePanelManager pause = SimulatorWorldController.instance.pausePanelMgr;
        Scene.Send("SimulatorWorld", "OnPuase", null);
        Assert.True(GameInstance.Instance().IsPause());
        Assert.Contains("PAUSED", Scene.Screen());
        Assert.False(pause.OnShow());
        TestScene.Frames(5);

        Scene.Send("SimulatorWorld", "OnBackTest", null);
        Assert.False(GameInstance.Instance().IsPause());
        Assert.True(pause.gameObject.activeSelf);
        TestScene.Frames(5);
        Assert.False(pause.gameObject.activeSelf);
        Assert.True(pause.OnShow());
    }

    // J23: the menu's daily task button pulses while its tip shows (a press holds it) and stops at its own size once claimed;
    // J7: its panel opens on the row to claim.
    [Fact]
    public void J23_MenuButtonPulsesWhileItsTipShows()
    {
        TestScene.SetUp();
        DailyTaskManager dtm = GameInstance.Instance().TaskMgr.dailyTaskMgr;
        dtm.GetTask(DTVisitId.STAR_DAY).OnReward();   // today's start claimed: row 3 is the one to claim
        dtm.CheckTaskProgress(DTVisitId.ELIMINATE_ALINE, dtm.GetTask(DTVisitId.ELIMINATE_ALINE).TargetNum);
        Application.LoadLevel(Scene.MENU);
        TestScene.Frames(3);
        Transform btn = GameObject.Find("DailyTaskBtn").transform;
        Assert.InRange(btn.localScale.x, 1.01f, 1.2f);
        Assert.Equal(1f, GameObject.Find("AchievementBtn").transform.localScale.x);

        Scene.Send("DailyTaskBtn", "OnPress", "true");
        float held = btn.localScale.x;
        TestScene.Frames(1);
        Assert.Equal(held, btn.localScale.x);

        Scene.Send("DailyTaskBtn", "OnPress", "false");
        Scene.Send("DailyTaskBtn", "OnClick", null);
        Assert.Equal(302f, GameObject.Find("DailyTaskPanel/ScrollView").GetComponent<SpringPanel>().target.y);
        TestScene.Frames(5);
        Scene.Send("DailyTaskItem3/TaskClaim", "OnClick", null);
        TestScene.Frames(1);
        Assert.Equal(1f, btn.localScale.x);
    }

    // J24: an attack click disables the button while its mask fills over the 1 s cool-down.
    [Fact]
    public void J24_AttackClickDisablesTheButtonUntilItsCoolDownFills()
    {
        TestScene.Start("endless");
        UIButton btn = GameObject.Find("TouchAttack").GetComponent<UIButton>();
        UISprite mask = GameObject.Find("TouchAttackMask").GetComponent<UISprite>();
        Scene.Send("TouchAttack", "OnClick", null);
        Assert.False(btn.isEnabled);
        TestScene.Frames(5);
        Assert.False(btn.isEnabled);
        Assert.InRange(mask.fillAmount, 0.4f, 0.6f);
        TestScene.Frames(5);
        Assert.True(btn.isEnabled);
        Assert.False(mask.gameObject.activeSelf);
    }

    // J25: start resumes play, the view button moves the camera, unbeatable makes hits harmless for 5 s.
    [Fact]
    public void J25_EachTouchButtonReachesItsTarget()
    {
        TestScene.Start("endless");
        GameInstance.Instance().Pause();
        Scene.Send("TouchStart", "OnPress", "true");
        Assert.False(GameInstance.Instance().IsPause());

        TestScene.Frames(1);
        float cameraY = Camera.mainCamera.transform.position.y;
        Scene.Send("TouchView", "OnPress", "true");
        Assert.True(Camera.mainCamera.transform.position.y > cameraY + 10f);

        GRunningData rData = GameData.Instance().gRunningData;
        Scene.Send("TouchUnbeatable", "OnPress", "true");
        float hp = rData.hpPercent;
        Bull.OnAttacked(null, Vector3.forward, 1f, 30f, AttackEffect.NONE);
        Assert.Equal(hp, rData.hpPercent);
        TestScene.Frames(51);
        hp = rData.hpPercent;
        Bull.OnAttacked(null, Vector3.forward, 1f, 30f, AttackEffect.NONE);
        Assert.Equal(hp - 0.3f, rData.hpPercent, 3);
    }

    // A moving body out of range stays shown until it slows down; the low tier keeps only every
    // fourth person of node 0 and never shows the others again.
    [Fact]
    public void HidingWaitsForMovingBodiesAndLowTierThinsPeople()
    {
        TestScene.Start("endless");
        HideManager hm = SimulatorWorldController.instance.hideManager;
        HideNode node = new GameObject("Crates").AddComponent<HideNode>();
        GameObject crate = new GameObject("Crate");
        crate.transform.parent = node.transform;
        crate.transform.position = new Vector3(0f, 0f, 80f);
        Rigidbody body = crate.AddComponent<Rigidbody>();
        body.velocity = new Vector3(0f, 0f, 5f);
        hm.Dynamic_HideNode0 = node;
        hm.Init();
        TestScene.Frames(11);
        Assert.True(crate.activeSelf);
        body.velocity = Vector3.zero;
        TestScene.Frames(10);
        Assert.False(crate.activeSelf);

        PerformanceUtil.IsLowConfigure = true;
        try
        {
            TestScene.Start("endless");
            Transform people = GameObject.Find("AI_People_HideNode0").transform;
            Assert.False(people.GetChild(1).gameObject.activeSelf);
            Bull.transform.position = new Vector3(0f, 0f, -55f);
            TestScene.Frames(11);
            Assert.True(people.GetChild(0).gameObject.activeSelf);
            Assert.False(people.GetChild(1).gameObject.activeSelf);
        }
        finally
        {
            PerformanceUtil.IsLowConfigure = false;
        }
    }

    // NO runs only its own callback; without the close animation the dialog stays up and the game
    // paused until CloseOver.
    [Fact]
    public void AnswerRunsOnlyItsCallbackAndNoCloseAnimationWaitsForCloseOver()
    {
        TestScene.Start("endless");
        AskDlgManager dlg = DynamicBonusEffect.Instance().boxDlgMgr;
        string answer = "";
        dlg.delegate_YES = delegate { answer += "yes"; };
        dlg.delegate_NO = delegate { answer += "no"; };
        dlg.OnShow("Open the box?", true, false);
        Scene.Send("BoxDlg", "OnNO", null);
        Assert.Equal("no", answer);
        Assert.False(dlg.IsShowing);
        TestScene.Frames(10);
        Assert.True(dlg.gameObject.activeSelf);
        Assert.True(GameInstance.Instance().IsPause());
        dlg.CloseOver();
        Assert.False(GameInstance.Instance().IsPause());
    }

    // Showing the backpack on an entry springs its row grid there: entry 0 gives x 2, the others count from entry 1.
    [Theory]
    [InlineData(0, 2f)]
    [InlineData(3, -498f)]
    public void ShowOnEntrySpringsTheGridToIt(int id, float x)
    {
        TestScene.Start("endless");
        GameInstance.Instance().OnDepotShow(id);
        BackpackPanelManager panel = ResourceMgr.Instance().backpackPanel_GameObject.GetComponent<BackpackPanelManager>();
        TestScene.Frames(25);
        Assert.Equal(x, panel.weaponScrollPanel.transform.localPosition.x, 2);
    }

    // The car drives round the track from its start (line 1) at 5 a second; its layer follows its cell.
    [Fact]
    public void CarDrivesRoundTheTrackAndItsLayerFollows()
    {
        TestScene.Start("endless");
        Transform car = GameObject.Find("Car").transform;
        Assert.Equal(CellLayer(10), car.gameObject.layer);
        TestScene.Frames(139);
        Assert.Equal(-12f, car.position.x, 1);
        Assert.Equal(-46f, car.position.z, 1);
        Assert.Equal(CellLayer(9), car.gameObject.layer);
        TestScene.Frames(120);
        Assert.Equal(-50f, car.position.z, 1);
        Assert.Equal(CellLayer(10), car.gameObject.layer);
    }
}
