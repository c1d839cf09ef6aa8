// WORLD: endless mode (J2), story mode (J3), the play buttons (J4), and the rules they rest on.
using UnityEngine;
using Xunit;

public class WorldTests
{
    static SimulatorWorldController Swc
    {
        get { return SimulatorWorldController.instance; }
    }

    static GRunningData RData
    {
        get { return GameData.Instance().gRunningData; }
    }

    static UILabel TalkLabel
    {
        get { return Swc.InfPanelManager.talkingDlgMgr.talk_Label; }
    }

    static bool IsLineOf(int eventId, string text)
    {
        for (int i = 0; i < TalkingManager.OUTER_PER_NUM; i++)
        {
            if (CTalkingData.GetCTalkingData_Outer(eventId, i).m_Dsp == text)
            {
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void J2_EndlessNewDayAndMinuteTaskAfterOneDayTime()
    {
        TestScene.Start("endless");
        int day = RData.dayTimes;

        // Treats each frame as 0.1 of day time, so with a one-day length of 30 this runs 300 - 2 =
        // 298 frames and stays short of the rollover; the three frames after it cross it by one
        // frame.
        TestScene.Frames((int)(GameData.OneDayTime / 0.1f) - 2);
        Assert.Equal(day, RData.dayTimes);
        TestScene.Frames(3);
        Assert.Equal(day + 1, RData.dayTimes);
        // After the rollover the day clock starts again near zero rather than carrying on past the
        // day length.
        Assert.True(RData.playDayTime < 1f);
        Assert.Contains("Day: Day " + (day + 1), Scene.Screen());
        // The minute timer moved daily task 1 once.
        Assert.Equal(1, GameInstance.Instance().TaskMgr.dailyTaskMgr.GetTask(1).CurNum);
    }

    [Fact]
    public void J3_StoryTimeOutFails()
    {
        TestScene.Start("story", 1);
        // The level task panel is dismissed before the clock is shortened, so the run of frames
        // below starts from a hidden panel.
        Scene.Send("LvTaskPanel", "OnHide", null);
        // A two-unit limit is passed within the 25 frames, which cover 2.5 units at 0.1 per frame.
        Swc.LvLimitedTime = 2;
        TestScene.Frames(25);
        Assert.Equal(GameResultState.FAILED, GameState.Instance().M_GameResultState);
        Assert.True(RData.gameOver);
    }

    [Fact]
    public void J4_FoodEatsOneHamburgerAndBagOpensTheBackpack()
    {
        TestScene.Start("endless");
        Scene.Send("SimulatorWorld", "OnLvTaskShow", null);   // endless has no level task
        // One hamburger, half HP and low hunger leave room for a single meal to raise both values.
        GameData.Instance().permanentData.hamburger = 1;
        RData.hpPercent = 0.5f;
        RData.hungerPercent = 0.2f;

        Scene.Send("SimulatorWorld", "OnFood", null);
        Assert.Equal(0, GameData.Instance().permanentData.hamburger);
        Assert.True(RData.hpPercent > 0.5f);
        Assert.True(RData.hungerPercent > 0.2f);

        // None left: nothing is eaten.
        float hp = RData.hpPercent;
        // A second meal with no hamburgers left must leave the count at zero and HP unchanged.
        Scene.Send("SimulatorWorld", "OnFood", null);
        Assert.Equal(0, GameData.Instance().permanentData.hamburger);
        Assert.Equal(hp, RData.hpPercent);

        GameObject backpack = ResourceMgr.Instance().backpackPanel_GameObject;
        Assert.False(backpack.activeSelf);
        Scene.Send("SimulatorWorld", "OnBag", null);
        Assert.True(backpack.activeSelf);
    }

    [Fact]
    public void BagAndPauseDoNothingOnceGameOver()
    {
        TestScene.Start("endless");
        RData.gameOver = true;
        Scene.Send("SimulatorWorld", "OnBag", null);
        // Both buttons are sent after gameOver is set; neither the backpack nor the pause may
        // react.
        Scene.Send("SimulatorWorld", "OnPuase", null);
        Assert.False(ResourceMgr.Instance().backpackPanel_GameObject.activeSelf);
        Assert.False(GameInstance.Instance().IsPause());
    }

    [Fact]
    public void HungerAndHpThresholdsSpeakOnce()
    {
        TestScene.Start("endless");
        // Just above the 50% mark, so one frame of hunger drain crosses it.
        RData.hungerPercent = 0.5001f;
        TestScene.Frames(1);
        Assert.True(IsLineOf(TalkingManager.HUNGER_BELOW_50, TalkLabel.text));
        // Clearing the label and running more frames shows the line is not spoken again while
        // hunger stays below the mark.
        TalkLabel.text = "";
        TestScene.Frames(5);
        Assert.Equal("", TalkLabel.text);

        RData.hungerPercent = 0.2001f;
        TestScene.Frames(1);
        Assert.True(IsLineOf(TalkingManager.HUNGER_BELOW_20, TalkLabel.text));

        // HP falls only at hunger 0, with its own line at 20%.
        RData.hungerPercent = 0f;
        // With hunger at zero, HP drains, and starting at 0.2001 means one frame takes it under
        // 20%.
        RData.hpPercent = 0.2001f;
        TestScene.Frames(1);
        Assert.True(RData.hpPercent < 0.2f);
        Assert.True(IsLineOf(TalkingManager.HP_BELOW_20, TalkLabel.text));
        TalkLabel.text = "";
        TestScene.Frames(5);
        Assert.Equal("", TalkLabel.text);
    }

    [Fact]
    public void PauseStopsTheClocks()
    {
        TestScene.Start("endless");
        TestScene.Frames(5);
        Scene.Send("SimulatorWorld", "OnPuase", null);
        Assert.True(GameInstance.Instance().IsPause());
        // Both values are read after the pause and must match after twenty more frames.
        float dayTime = RData.playDayTime;
        float hunger = RData.hungerPercent;
        TestScene.Frames(20);
        Assert.Equal(dayTime, RData.playDayTime);
        Assert.Equal(hunger, RData.hungerPercent);
    }

    [Fact]
    public void DeathEndsEndlessButNotTheTutorial()
    {
        TestScene.Start("endless");
        RData.hpPercent = 0f;
        TestScene.Frames(1);
        Assert.True(RData.gameOver);
        Assert.True(Swc.endlessResultPanelMgr.gameObject.activeSelf);

        // Story level 0 is the tutorial case: zero HP there must not end the game, while hunger
        // keeps falling.
        TestScene.Start("story", 0);
        Scene.Send("LvTaskPanel", "OnHide", null);
        RData.hpPercent = 0f;
        float hunger = RData.hungerPercent;
        TestScene.Frames(1);
        Assert.True(RData.hungerPercent < hunger);
        Assert.False(RData.gameOver);
    }

    [Fact]
    public void AttackHitsTheEnemyInFrontAndTongueGrabsIt()
    {
        TestScene.Start("endless");
        EnemyController enemy = null;
        // Inactive children are included, since the enemy is only woken once the player enters its
        // region.
        foreach (EnemyController eC in Swc.lvEditor.GetComponentsInChildren<EnemyController>(true))
        {
            if (eC.name == "EnemyClose")
            {
                enemy = eC;
            }
        }
        // In the enemies' region the enemies wake up.
        Transform player = Swc.player.transform;
        player.position = enemy.transform.position + new Vector3(0f, 0f, 2f);
        TestScene.Frames(2);
        Assert.True(enemy.gameObject.activeSelf);
        // The player is placed again because the two frames of waking may have moved it.
        player.position = enemy.transform.position + new Vector3(0f, 0f, 2f);
        player.forward = new Vector3(0f, 0f, 1f);

        // Behind the bull: not hit.
        Scene.Send("SimulatorWorld", "OnAttack", null);
        Assert.Equal(0, RData.hurt);

        // Turning to face -z points the player at the enemy, and the hurt total then equals
        // attackDamage cast to int.
        player.forward = new Vector3(0f, 0f, -1f);
        Scene.Send("SimulatorWorld", "OnAttack", null);
        Assert.Equal((int)SimulatorWorldController.playerSetting.attackDamage, RData.hurt);

        Scene.Send("SimulatorWorld", "OnTongue", null);
        Assert.NotNull(Swc.BPC.GrabbedBody);
        // Resetting the position puts the player back at the origin.
        Scene.Send("SimulatorWorld", "OnResetPosition", null);
        Assert.Equal(Vector3.zero, player.position);
    }
}
