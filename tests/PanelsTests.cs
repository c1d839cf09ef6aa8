// Panels: the daily bonus (J8) through the menu's button and the panel's claim, then its rules, and
// the play HUD that every play job shows.
using UnityEngine;
using Xunit;

public class PanelsTests
{
    static DailyBonusPanelManager StartMenuOnBonusDay(int dailyBonusDays)
    {
        TestScene.SetUp();
        GameInstance.Instance();
        Application.LoadLevel(Scene.MENU);
        TestScene.Frames(1);
        PermanentData pd = GameData.Instance().permanentData;
        pd.dailyBonusDays = dailyBonusDays;
        pd.isDailyBonused = false;
        Scene.Send("MenuPanel", "OnDailyBonus", null);
        TestScene.Frames(5);
        return ResourceMgr.Instance().dailyBonusPanel_GameObject.GetComponent<DailyBonusPanelManager>();
    }

    static bool Lit(int slot)
    {
        return GameObject.Find("BonusToday" + slot) != null;
    }

    static bool Received(int slot)
    {
        return GameObject.Find("BonusReceived" + slot) != null;
    }

    // J8: day 3 pays its gems once; the slot turns from lit to received and the icon lands back in the pool.
    [Fact]
    public void J8_ClaimingDay3GivesGemsAndBlocksASecondClaim()
    {
        StartMenuOnBonusDay(3);
        PermanentData pd = GameData.Instance().permanentData;
        Assert.True(Received(0) && Received(1) && Lit(2));
        Assert.False(Lit(3) || Received(3));
        int gems = pd.gemNum;
        int coins = pd.coinNum;

        Scene.Send("DailyBonusPanel", "OnClaim", null);
        Assert.Equal(gems + 150, pd.gemNum);
        Assert.Equal(coins, pd.coinNum);
        Assert.True(pd.isDailyBonused);
        Assert.Equal(1, pd.dailyBonusTimes);
        Assert.True(Received(2) && !Lit(2));
        Assert.Contains("DBIcon [", Scene.Screen());
        TestScene.Frames(15);
        Assert.DoesNotContain("DBIcon [", Scene.Screen());
        Assert.Contains("Gems: " + pd.gemNum, Scene.Screen());

        Scene.Send("DailyBonusPanel", "OnClaim", null);
        Assert.Equal(gems + 150, pd.gemNum);
        Assert.Equal(1, pd.dailyBonusTimes);
    }

    [Fact]
    public void BackIsRefusedUntilClaimed()
    {
        DailyBonusPanelManager panel = StartMenuOnBonusDay(2);
        Scene.Send("DailyBonusPanel", "IOnBack", null);
        TestScene.Frames(5);
        Assert.True(panel.IsShowing);
        Assert.True(GameInstance.Instance().IsPause());

        Scene.Send("DailyBonusPanel", "OnClaim", null);
        Scene.Send("DailyBonusPanel", "IOnBack", null);
        TestScene.Frames(5);
        Assert.False(panel.IsShowing);
        Assert.False(panel.gameObject.activeSelf);
        Assert.False(GameInstance.Instance().IsPause());
    }

    // Day 7 pays 300 gems and a box of 2 (parts 10..13 or hamburgers), whose dialog tells what it held;
    // a tap on another day's slot pays nothing.
    [Fact]
    public void LastDayPaysGemsAndABox()
    {
        DailyBonusPanelManager panel = StartMenuOnBonusDay(7);
        PermanentData pd = GameData.Instance().permanentData;
        DepotData depot = GameData.Instance().depotData;
        int gems = pd.gemNum;
        int hamburgers = pd.hamburger;

        panel.GetBouns(3, Vector3.zero);
        Assert.False(pd.isDailyBonused);

        Scene.Send("DailyBonusPanel", "OnClaim", null);
        Assert.Equal(gems + 300, pd.gemNum);
        int parts = depot.parts[10] + depot.parts[11] + depot.parts[12] + depot.parts[13];
        Assert.Equal(2, parts + pd.hamburger - hamburgers);
        Assert.True(Received(6) && Received(7));

        TestScene.Frames(15);
        UILabel boxText = GameObject.Find("BoxDlgText").GetComponent<UILabel>();
        Assert.StartsWith("The box holds 2 ", boxText.text);
        Assert.True(GameInstance.Instance().IsPause());
    }
    // J12: a spin takes its coins and pays the drawn slot, counted by its daily row and achievement; without the coins it is refused.
    [Fact]
    public void SlotSpinPaysTheDrawnSlotAndIsRefusedWithoutCoins()
    {
        TestScene.SetUp();
        GameInstance gi = GameInstance.Instance();
        System.Array.Clear(gi.SlotMgr.slotProbabilitys);
        gi.SlotMgr.slotProbabilitys[6] = 1;   // 3 gems
        Application.LoadLevel(Scene.MENU);
        PermanentData pd = GameData.Instance().permanentData;
        pd.coinNum = SlotPanelManager.SPIN_COST;
        Scene.Send("MenuPanel", "OnSlot", null);
        Scene.Send("SlotSpin", "OnClick", null);
        Scene.Send("SlotSpin", "OnClick", null);
        Assert.Equal(0, pd.coinNum);
        Assert.Equal(3, pd.gemNum);
        Assert.NotNull(GameObject.Find("SlotLight"));
        Assert.True(gi.TaskMgr.dailyTaskMgr.GetTask(DTVisitId.PLAY_SLOT).IsCompleted);
        Assert.Equal(1, gi.AchMgr.achs[17].CurNum);
        Assert.Contains("TipText: Not enough coins", Scene.Screen());
    }

    // The shop sells a hamburger pack for its coins and the HUD follows; without the coins nothing is sold.
    [Fact]
    public void ShopBuyAddsHamburgersForCoins()
    {
        TestScene.Start("endless");
        PermanentData pd = GameData.Instance().permanentData;
        pd.coinNum = 500;
        Scene.Send("SimulatorWorld", "OnShop_Food", null);
        Scene.Send("ShopItem1/ShopBuy", "OnClick", null);   // 5 for 450
        Scene.Send("ShopItem1/ShopBuy", "OnClick", null);
        Assert.Equal(50, pd.coinNum);
        Assert.Equal(8, pd.hamburger);
        Assert.Contains("Hamburger: x8", Scene.Screen());
    }
}
