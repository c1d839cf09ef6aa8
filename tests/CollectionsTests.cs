// Achievements (J9), backpack (J10), diary (J11) and the menu's bull carousel (J20), driven as
// their buttons drive them, then the rules they rest on.
using System.Reflection;
using UnityEngine;
using Xunit;

public class CollectionsTests
{
    /// The game started and the menu loaded, as the example starts before a mode is chosen.
    static void StartMenu()
    {
        // GameInstance is created before the menu level loads, and one frame runs after LoadLevel
        // before any test reads the menu's objects or sends messages to them.
        TestScene.SetUp();
        GameInstance.Instance();
        Application.LoadLevel(Scene.MENU);
        TestScene.Frames(1);
    }

    /// <summary>
    /// These shorthands reach the singletons on every use, so they follow a GameData that is
    /// rebuilt after its static instance is cleared.
    /// </summary>
    static DiaryManager DiaryMgr { get { return GameInstance.Instance().DiaryMgr; } }

    static int Gems
    {
        get { return GameData.Instance().permanentData.gemNum; }
        set { GameData.Instance().permanentData.gemNum = value; }
    }

    // ---- J9 achievements ----

    [Fact]
    public void J9_UnlockedAchievementPaysOnceAndAdvancesItsLevel()
    {
        TestScene.SetUp();
        GameInstance.Instance().AchMgr.CheckNewUnlock(1, 1); // the arena bull beaten once
        // The unlock is recorded before the menu loads, so the achievement panel opened below
        // already shows it as claimable.
        Application.LoadLevel(Scene.MENU);
        TestScene.Frames(1);
        Scene.Send("MenuPanel", "OnAchievement", null);
        TestScene.Frames(5);
        AchItem row = GameObject.Find("AchItem1").GetComponent<AchItem>();
        // Before the claim, the row's bonus button and the menu's achievement tip both show; the
        // asserts after the click check that both are hidden again.
        Assert.True(row.bonusBtn.gameObject.activeSelf);
        Assert.True(MenuPanelManager.Instance().achTip_Sprite.gameObject.activeSelf);
        int gems = Gems;

        // The claim adds RewardNum gems once and leaves Lv at 1 with IsUnlock cleared, so the row
        // offers no second claim.
        Scene.Send("AchItem1/AchClaim", "OnClick", null);

        Achivement ach = GameInstance.Instance().AchMgr.achs[1];
        Assert.Equal(gems + ach.RewardNum, Gems);
        Assert.Equal(1, ach.Lv);
        Assert.False(ach.IsUnlock);
        Assert.False(row.bonusBtn.gameObject.activeSelf);
        Assert.False(MenuPanelManager.Instance().achTip_Sprite.gameObject.activeSelf);
        // the new level survives a reload of the save
        typeof(GameData).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Assert.Equal(1, GameData.Instance().depotData.achRecords[1].m_Lv);
    }

    [Fact]
    public void AchievementStars_OnePerLevelReached_AllThreeWhenTheLastIsRewarded()
    {
        StartMenu();
        // The targets are 1, 2 and 3 for levels one to three; [num] in the description becomes the
        // target now being worked on, so a new achievement reads "Do it 1 times".
        AchivementData data = new AchivementData { m_Name = "Test", m_Dsp = "Do it [num] times", m_Num1 = 1, m_Num2 = 2, m_Num3 = 3, m_RewardId = 101, m_RewardNum = 10 };
        Achivement ach = new Achivement(data, new AchRecord());
        GameObject go = (GameObject)Object.Instantiate(Resources.Load("UI/AchItem"));
        go.SetActive(true);
        AchItem row = go.GetComponent<AchItem>();
        // UpdateUI runs before each count, so the lit stars reflect the achievement as it stands
        // at that moment, not as the row was last drawn.
        System.Func<int> litStars = () =>
        {
            row.UpdateUI(ach, null);
            int n = 0;
            foreach (UISprite star in row.stars)
            {
                n += star.gameObject.activeSelf ? 1 : 0;
            }
            return n;
        };

        Assert.Equal(0, litStars());
        Assert.Equal("Do it 1 times", row.dsp.text);
        ach.GetRewardOver(); // nothing to claim yet
        Assert.Equal(0, ach.Lv);
        // AddNum returns true because a count of 1 reaches the first target, yet no star lights
        // until the reward is claimed.
        Assert.True(ach.AddNum(1));
        Assert.Equal(0, litStars());
        ach.GetRewardOver();
        Assert.Equal(1, litStars());
        // After the first claim, the count of 1 is measured against the second target of 2, which
        // gives 50%.
        Assert.Equal("50%", ach.GetPercentStr());
        ach.AddNum(5); // reaches levels 2 and 3 at once
        // A count of 6 passes the targets of levels two and three, but each GetRewardOver claims
        // only one level: after the first claim a reward still waits with two stars lit, and after
        // the second Lv reads 2, nothing is left to claim, and all three stars show.
        ach.GetRewardOver();
        Assert.True(ach.HaveReward);
        Assert.Equal(2, litStars());
        ach.GetRewardOver();
        Assert.Equal(2, ach.Lv);
        Assert.False(ach.HaveReward);
        Assert.Equal(3, litStars());
    }

    // ---- J10 backpack ----

    [Fact]
    public void J10_EquippingAWeaponSavesItsId()
    {
        TestScene.Start("endless");
        GameData.Instance().depotData.parts[0] = 3; // enough to build weapon 0; a fresh save has none equipped
        SimulatorWorldController.instance.OnBag();
        TestScene.Frames(5);
        WeaponItem row = GameObject.Find("WeaponItem0").GetComponent<WeaponItem>();
        // With three parts of weapon 0 its row can be equipped, while weapon 3 has no parts and
        // stays disabled; the main panel's bag sprite stays hidden while the backpack is open.
        Assert.True(row.equipBtn.isEnabled);
        Assert.False(GameObject.Find("WeaponItem3").GetComponent<WeaponItem>().equipBtn.isEnabled);
        Assert.False(MainPanelManager.Instance().packBag_Sprite.gameObject.activeSelf);

        Scene.Send("WeaponItem0/WeaponEquip", "OnClick", null);
        Scene.Send("WeaponItem3/WeaponEquip", "OnClick", null); // locked: disabled

        // An equipped row disables its own button and changes its label to EQUIPPED.
        Assert.False(row.equipBtn.isEnabled);
        Assert.Equal("EQUIPPED", row.equipLabel.text);
        Scene.Send("BackpackPanel", "OnHide", null);
        TestScene.Frames(5);
        Assert.True(MainPanelManager.Instance().packBag_Sprite.gameObject.activeSelf);
        UILabel talk = SimulatorWorldController.instance.InfPanelManager.talkingDlgMgr.talk_Label;
        // The label is emptied first, so any text after OnPower can only come from firing the
        // weapon that was just equipped.
        talk.text = "";
        Scene.Send("SimulatorWorld", "OnPower", null);   // fired in the same run
        Assert.NotEqual("", talk.text);
        // the pause saves: the id is in the save
        Scene.Send("SimulatorWorld", "OnPuase", null);
        // The save is dropped and read again after the pause, so an equipedWeaponId of 0 shows
        // that the pause wrote the id out.
        typeof(GameData).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Assert.Equal(0, GameData.Instance().depotData.equipedWeaponId);
    }

    [Fact]
    public void Backpack_TabsShowOnlyTheSelectedGrid_AndOpenOnTheBestBuiltWeapon()
    {
        TestScene.Start("endless");
        BackpackManager backpack = GameInstance.Instance().BackpackMgr;
        // A fresh save gives 0; once 8 parts of weapon 4 and 5 parts of weapon 1 are set, the tip
        // picks weapon 4.
        Assert.Equal(0, backpack.GetPerfectTipId());
        GameData.Instance().depotData.parts[4] = 8;
        GameData.Instance().depotData.parts[1] = 5;
        Assert.Equal(4, backpack.GetPerfectTipId());

        // The backpack opens on the tip's weapon; each tab message must then leave exactly one of
        // the two scroll panels active.
        GameInstance.Instance().OnDepotShow(backpack.GetPerfectTipId());
        TestScene.Frames(5);
        BackpackPanelManager panel = GameObject.Find("BackpackPanel").GetComponent<BackpackPanelManager>();
        Scene.Send("BackpackPanel", "OnPropSelected", null);
        Assert.True(panel.propsScrollPanel.gameObject.activeSelf);
        Assert.False(panel.weaponScrollPanel.gameObject.activeSelf);
        Scene.Send("BackpackPanel", "OnWeaponSelected", null);
        Assert.False(panel.propsScrollPanel.gameObject.activeSelf);
        Assert.True(panel.weaponScrollPanel.gameObject.activeSelf);
    }

    // ---- J11 diary ----

    [Fact]
    public void J11_StartingADiaryFromItsRowPlaysItInStoryModeWithItsTaskAndTime()
    {
        StartMenu();
        // Diary 0 is marked as passed first, and the test then expects diary 1's row to carry a
        // ModeStart child.
        DiaryMgr.GetDiary(0).Record.m_Pass = true;
        Scene.Send("MenuPanel", "OnDiary", null);
        TestScene.Frames(5);
        Assert.True(GameObject.Find("DiaryContent1/ModeStart") != null);
        Diary diary = DiaryMgr.GetDiary(1);

        // Starting from the row switches the game state to STORY, stores 1 as the last played
        // diary, and sets the level task's id, target and time limit from diary 1.
        Scene.Send("DiaryContent1", "OnStart", null);

        Assert.Equal(SceneState.STORY, GameState.Instance().M_SceneState);
        Assert.Equal(1, GameData.Instance().depotData.lastPlayDiaryId);
        MTask task = GameInstance.Instance().TaskMgr.lvTaskMgr.CurTask;
        Assert.Equal(diary.TaskId, task.m_Id);
        Assert.Equal(diary.TaskNum, task.lv_TargetNum);
        // LvLimitedTime is cast to int before the comparison, so only its whole seconds have to
        // match TaskTime.
        Assert.Equal(diary.TaskTime, (int)SimulatorWorldController.instance.LvLimitedTime);
    }

    [Fact]
    public void DiaryUnlock_SpendsGemsOnlyWhenTheySuffice()
    {
        StartMenu();
        Diary diary = DiaryMgr.GetDiary(2);
        Scene.Send("MenuPanel", "OnDiary", null);
        TestScene.Frames(5);
        // One gem short: the unlock leaves the gem count unchanged and the diary still cannot be
        // played.
        Gems = diary.GemCost - 1;
        Scene.Send("DiaryContent2", "OnUnlock", null);
        Assert.Equal(diary.GemCost - 1, Gems);
        Assert.False(diary.IsCanPlayDiary);

        // With GemCost + 3 gems, the unlock takes exactly GemCost and leaves 3, and the row swaps
        // its ModeUnlock child for ModeStart.
        Gems = diary.GemCost + 3;
        Scene.Send("DiaryContent2", "OnUnlock", null);
        Assert.Equal(3, Gems);
        Assert.True(diary.IsCanPlayDiary);
        Assert.True(GameObject.Find("DiaryContent2/ModeStart") != null);
        Assert.Null(GameObject.Find("DiaryContent2/ModeUnlock"));
    }

    [Fact]
    public void DiaryWin_OpensTheNextLevel_StarsFromTimeLeft_PartsShownByStars()
    {
        TestScene.Start("story", 1);
        Diary diary = DiaryMgr.GetDiary(1);
        // Stars come from the time left. With a TaskTime of 90, using integer division, 29 seconds
        // left gives 1 star, 30 gives 2 and 60 gives 3, so the playLeftTime of 45 set below gives
        // 2.
        Assert.Equal(1, DiaryManager.GetStarNum(diary, diary.TaskTime / 3 - 1));
        Assert.Equal(2, DiaryManager.GetStarNum(diary, diary.TaskTime / 3));
        Assert.Equal(3, DiaryManager.GetStarNum(diary, diary.TaskTime * 2 / 3));
        Assert.False(DiaryMgr.GetDiary(2).IsCanPlayDiary);
        GRunningData rData = GameData.Instance().gRunningData;
        // Kills and hurt are set by hand; the hurt of 240 comes back as the diary row's hurt
        // label.
        rData.killAlienNum = 5;
        rData.hurt = 240;
        rData.playLeftTime = diary.TaskTime / 2;
        int gems = Gems;

        // The victory passes diary 1, stores its 2 stars, and lets diary 2 be played but not diary
        // 3.
        GameInstance.Instance().OnGameResult(GameResultState.VICTORY, S_VictoryPanelManager.FAILTYPE_NONE);

        Assert.True(diary.IsPass);
        Assert.Equal(2, diary.StarNum);
        Assert.Equal(gems, Gems); // the third reward (gems) needs 3 stars
        Assert.True(DiaryMgr.GetDiary(2).IsCanPlayDiary);
        Assert.False(DiaryMgr.GetDiary(3).IsCanPlayDiary);

        SimulatorWorldController.instance.victoryPanelMgr.OnDiary();
        TestScene.Frames(5);
        DiaryItem row = GameObject.Find("DiaryItem1").GetComponent<DiaryItem>();
        Assert.True(row.mode_Retry_Widget.gameObject.activeSelf);
        Assert.Equal(diary.Score.ToString(), row.score_Label.text);
        Assert.Equal("240", row.hurt_Label.text);
        // With 2 stars the second part's sprite is named from Parts2Id, the third stays a question
        // mark, and the third star sprite is off.
        Assert.Equal("weapon_parts" + diary.Parts2Id, row.parts2_Sprite.spriteName);
        Assert.Equal("question_mark", row.parts3_Sprite.spriteName);
        Assert.True(row.start_Sprites[1].gameObject.activeSelf);
        Assert.False(row.start_Sprites[2].gameObject.activeSelf);
        Assert.True(GameObject.Find("DiaryItem2/ModeStart") != null);
        // Diary 3 is still locked, so its row draws its background with the grey sprite.
        Assert.Equal(DiaryItem.greyBg1, GameObject.Find("DiaryItem3").GetComponent<DiaryItem>().bg1_Sprite.spriteName);

        Scene.Send("DiaryItem2", "OnStart", null); // the list is kept for the next time
        Assert.Equal(2, GameData.Instance().depotData.lastPlayDiaryId);
        SimulatorWorldController.instance.victoryPanelMgr.OnDiary();
        TestScene.Frames(5);
        Assert.NotNull(GameObject.Find("DiaryItem2"));
    }

    // ---- J20 bull carousel ----

    [Fact]
    public void J20_OnNextThenTheTweensEndSavesTheNextBull()
    {
        StartMenu();
        TestScene.Frames(1);
        Scene.Send("ShowBull", "OnNext", null);
        // Ten frames let the carousel's tweens finish; only after that are the next bull's id
        // stored and its price shown.
        TestScene.Frames(10);
        Assert.Equal(2, GameData.Instance().depotData.lastSelectedBullId);
        Assert.Equal(MenuPanelManager.BULL_PRICES[2].ToString(), MenuPanelManager.Instance().bullPrice_Label.text);
        // The quit message goes to the application, then the save is dropped and read again, so
        // the id of 2 must have been written by the quit.
        EngineHost.SendAppMessage("OnApplicationQuit");   // quit from the menu: saved
        typeof(GameData).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Assert.Equal(2, GameData.Instance().depotData.lastSelectedBullId);
    }

    [Fact]
    public void Carousel_StillWhileAPanelIsOpen_SnapsAfterADrag_WorstTierKeepsOneBull()
    {
        StartMenu();
        Scene.Send("MenuPanel", "OnDiary", null);
        TestScene.Frames(5);
        Scene.Send("ShowBull", "OnPre", null);
        TestScene.Frames(10);
        Assert.Equal(0, GameData.Instance().depotData.lastSelectedBullId);
        Scene.Send("NewDiaryPanel", "OnHide", null);
        TestScene.Frames(5);

        Scene.Send("ShowBull", "OnDrage", "100"); // turned by hand past 60 degrees
        // Releasing the touch after the drag lets the carousel snap, and the bull it settles on is
        // stored as 1.
        Scene.Send("ShowBullTouch", "OnPress", "false");
        TestScene.Frames(10);
        Assert.Equal(1, GameData.Instance().depotData.lastSelectedBullId);

        // IsWorstConfigure is static, so the finally resets it even when an assert fails, which
        // keeps the worst tier out of the tests that run after this one.
        PerformanceUtil.IsWorstConfigure = true;
        try
        {
            // The menu is started again under the worst tier: only ShowBull0 keeps its bull model,
            // and go_Bull2 stays null.
            StartMenu();
            TestScene.Frames(1);
            Assert.NotNull(GameObject.Find("ShowBull/ShowBull0/Bull0"));
            Assert.Null(GameObject.Find("ShowBull/ShowBull1/Bull1"));
            Assert.Null(ShowBullManager.Instance().go_Bull2);
        }
        finally
        {
            PerformanceUtil.IsWorstConfigure = false;
        }
    }

    // J9: earned coins and gems count for their achievements and redraw their rows in the open panel; spending counts nothing.
    [Fact]
    public void EarnedCoinsAndGemsMoveTheirAchievementRows()
    {
        StartMenu();
        Scene.Send("MenuPanel", "OnAchievement", null);
        TestScene.Frames(5);
        PermanentData pd = GameData.Instance().permanentData;
        // After earning 10 gems and spending 5, the gem achievement's count is 10, not 5; rows 13
        // and 18 in the open panel then show their bonus buttons.
        pd.AddCoinNum(1000);
        pd.AddGemNum(10);
        pd.AddGemNum(-5);
        Assert.Equal(10, GameInstance.Instance().AchMgr.achs[13].CurNum);
        Assert.True(GameObject.Find("AchItem13").GetComponent<AchItem>().bonusBtn.gameObject.activeSelf);
        Assert.True(GameObject.Find("AchItem18").GetComponent<AchItem>().bonusBtn.gameObject.activeSelf);
    }
}
