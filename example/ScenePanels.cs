// The panels' part of the scenes: the static UI prefabs (daily tasks, slot, shop, daily bonus,
// limited offer), the menu's coin bar and menu widgets, and the play scene's HUD, talking dialog,
// task panel and pop-up panels, wired as their prefabs would be.
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// The slot panel's spin button label includes SlotPanelManager.SPIN_COST. The limited-time
    /// panel is only a titled root with no manager.
    /// </summary>
    static partial void RegisterPrefabs_Panels()
    {
        EngineHost.RegisterPrefab("UI/DailyTaskItem", NewDailyTaskItem());
        EngineHost.RegisterPrefab("UI/DailyTaskPanel", NewScrollPanel<DailyTaskPanelManager>("DailyTaskPanel", "DAILY TASKS"));
        EngineHost.RegisterPrefab("UI/SlotItem", NewSlotItem());
        GameObject slot = NewScrollPanel<SlotPanelManager>("SlotPanel", "LUCKY SLOT");
        NewButton(slot, "SlotSpin", "SPIN " + SlotPanelManager.SPIN_COST, slot, "OnSpin");
        EngineHost.RegisterPrefab("UI/SlotPanel", slot);
        EngineHost.RegisterPrefab("UI/ShopItem", NewShopItem());
        EngineHost.RegisterPrefab("UI/ShopPanel", NewScrollPanel<ShopPanelManager>("ShopPanel", "SHOP"));
        EngineHost.RegisterPrefab("UI/DailyBonusPanel", NewDailyBonusPanel());
        EngineHost.RegisterPrefab("UI/LimitedTimePanel", NewTitled("LimitedTimePanel", "LIMITED TIME OFFER"));
    }

    /// <summary>
    /// Builds the coin bar and the bonus effect, which the play scene also builds, then the menu
    /// panel that BuildMenu_Collections later finds by the name MenuPanel.
    /// </summary>
    static partial void BuildMenu_Panels(GameObject uiRoot)
    {
        NewMainPanel(uiRoot);
        NewDynamicBonusEffect(uiRoot);

        MenuPanelManager menu = Child(uiRoot, "MenuPanel").AddComponent<MenuPanelManager>();
        // Both pulse buttons send their click to the menu object, so MenuPanelManager receives
        // OnAchievement and OnDailyTask. Each tip sprite is a child of its button.
        menu.achAnimationBtn = NewPulseButton(menu.gameObject, "AchievementBtn", "ACHIEVEMENTS", "OnAchievement");
        menu.dailyAnimationBtn = NewPulseButton(menu.gameObject, "DailyTaskBtn", "DAILY TASKS", "OnDailyTask");
        menu.achTip_Sprite = NewSprite(menu.achAnimationBtn.gameObject, "AchTip", "tip_icon");
        menu.dailyTip_Sprite = NewSprite(menu.dailyAnimationBtn.gameObject, "DailyTip", "tip_icon");
        menu.bullPrice_Label = NewLabel(menu.gameObject, "BullPrice", "");

        // The lasting panels and the daily task rows get short names that `send` can reach.
        ResourceMgr res = ResourceMgr.Instance();
        // Renames these panels so Send can reach them as DailyBonusPanel and SlotPanel. Daily task
        // and shop rows present now become DailyTaskItem0, ShopItem0 and so on.
        res.dailyBonusPanel_GameObject.name = "DailyBonusPanel";
        NameRows(res.dailyTaskPanel_GameObject, "DailyTaskPanel", res.dailyTaskPanel_GameObject.GetComponent<DailyTaskPanelManager>().uIGrid, "DailyTaskItem");
        res.slotPanel_GameObject.name = "SlotPanel";
        NameRows(res.shopPanel_GameObject, "ShopPanel", res.shopPanel_GameObject.GetComponent<ShopPanelManager>().uIGrid, "ShopItem");
    }

    /// <summary>
    /// Builds and stores on swc what the play scene's controller reads: the information layer, the
    /// HUD, the tutorial, the coin bar and the pop-up panels.
    /// </summary>
    static partial void BuildPlay_Panels(SimulatorWorldController swc, GameObject uiRoot)
    {
        // the information layer: talking dialog and damage numbers
        GameObject inf = Child(uiRoot, "InfPanel");
        // The talking dialog and the damage number effect both hang under InfPanel, and swc keeps
        // the InfPanel object itself.
        S_InfPanelManager infMgr = inf.AddComponent<S_InfPanelManager>();
        infMgr.talkingDlgMgr = Child(inf, "TalkingDlg").AddComponent<TalkingDlg>();
        infMgr.talkingDlgMgr.talk_Label = NewLabel(infMgr.talkingDlgMgr.gameObject, "Talk", "");
        infMgr.playNumEffectMgr = Child(inf, "PlayNumEffect").AddComponent<PlayNumEffectManager>();
        swc.InfPanel = inf;

        // the HUD
        PlayPanel play = Child(uiRoot, "PlayPanel").AddComponent<PlayPanel>();
        GameObject go = play.gameObject;
        play.hp_Slider = Child(go, "HP").AddComponent<UISlider>();
        play.hp_Label = NewLabel(go, "HPLabel", "");
        play.hunger_Slider = Child(go, "Hunger").AddComponent<UISlider>();
        play.hunger_Label = NewLabel(go, "HungerLabel", "");
        play.day_Label = NewLabel(go, "Day", "");
        play.dayProgress_Slider = Child(go, "DayProgress").AddComponent<UISlider>();
        play.time_Label = NewLabel(go, "Time", "");
        play.lv_Label = NewLabel(go, "Lv", "");
        play.lvProgress_Slider = Child(go, "LvProgress").AddComponent<UISlider>();
        play.hamburger_Label = NewLabel(go, "Hamburger", "");
        // The task card is part of the HUD, so it is built under PlayPanel.
        play.cTaskPanelMgr = NewCTaskPanel(go);

        TutorialPanelManager tutorial = Child(uiRoot, "TutorialPanel").AddComponent<TutorialPanelManager>();
        tutorial.dsp_Label = NewLabel(tutorial.gameObject, "TutorialDsp", "");

        // Each scene builds its own UI root, so the coin bar and bonus effect are built here
        // again, as in the menu.
        NewMainPanel(uiRoot);
        NewDynamicBonusEffect(uiRoot);

        // the pop-up panels, hidden until shown
        PausePanelManager pause = NewPanel<PausePanelManager>(uiRoot, "PausePanel");
        pause.title_Label = NewLabel(pause.gameObject, "PauseTitle", "");
        swc.pausePanelMgr = pause;

        S_VictoryPanelManager victory = NewPanel<S_VictoryPanelManager>(uiRoot, "VictoryPanel");
        victory.result_Label = NewLabel(victory.gameObject, "Result", "");
        victory.reason_Label = NewLabel(victory.gameObject, "Reason", "");
        victory.score_Label = NewLabel(victory.gameObject, "Score", "");
        victory.star_Sprites = new UISprite[3];
        for (int i = 0; i < 3; i++)
        {
            // The three victory stars sit directly on the panel, named Star0 to Star2.
            victory.star_Sprites[i] = NewSprite(victory.gameObject, "Star" + i, "star_icon");
        }
        swc.victoryPanelMgr = victory;

        EndlessResultManagerPanel endless = NewPanel<EndlessResultManagerPanel>(uiRoot, "EndlessResultPanel");
        endless.title_Label = NewLabel(endless.gameObject, "EndlessTitle", "");
        endless.day_Label = NewLabel(endless.gameObject, "EndlessDays", "");
        endless.kill_Label = NewLabel(endless.gameObject, "EndlessKills", "");
        endless.task_Label = NewLabel(endless.gameObject, "EndlessTasks", "");
        swc.endlessResultPanelMgr = endless;

        HelpPanelManager help = NewPanel<HelpPanelManager>(uiRoot, "HelpPanel");
        help.help_Label = NewLabel(help.gameObject, "HelpText", "");
        swc.helpPanelMgr = help;

        LvTaskPanelManager lvTask = NewPanel<LvTaskPanelManager>(uiRoot, "LvTaskPanel");
        lvTask.title_Label = NewLabel(lvTask.gameObject, "LvTaskTitle", "");
        lvTask.dsp_Label = NewLabel(lvTask.gameObject, "LvTaskDsp", "");
        lvTask.time_Label = NewLabel(lvTask.gameObject, "LvTaskTime", "");
        swc.lvTaskPanelMgr = lvTask;

        swc.playSceneMusicMgr = Child(uiRoot, "PlaySceneMusic").AddComponent<PlaySceneMusicManager>();
        swc.playSceneMusicMgr.musicId = 100;
    }

    // ---- parts ----

    static GameObject Child(GameObject parent, string name)
    {
        // Creates a new object under parent and leaves its active state unchanged. A child of an
        // inactive prefab root stays inactive in the hierarchy until that root is switched on.
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    static UILabel NewLabel(GameObject parent, string name, string text)
    {
        UILabel label = Child(parent, name).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static UISprite NewSprite(GameObject parent, string name, string spriteName)
    {
        UISprite sprite = Child(parent, name).AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        return sprite;
    }

    /// A prefab root: inactive, outside any parent.
    static GameObject NewPrefabRoot(string name)
    {
        // Prefab roots are created inactive, so nothing on them starts up until a copy is
        // activated.
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject NewTitled(string name, string title)
    {
        GameObject go = NewPrefabRoot(name);
        // The title label is named after the panel: "ShopPanel" gets "ShopPanelTitle" showing
        // SHOP.
        NewLabel(go, name + "Title", title);
        return go;
    }

    /// The coin and gem bar with the gain tip and the level-up dialog.
    static void NewMainPanel(GameObject uiRoot)
    {
        MainPanelManager main = Child(uiRoot, "MainPanel").AddComponent<MainPanelManager>();
        GameObject go = main.gameObject;
        main.coin_Sprite = NewSprite(go, "Coin", "coin_icon");
        // The coin, gem and bag icons take fixed positions in UI units; their count labels stay at
        // the panel's origin.
        main.coin_Sprite.transform.localPosition = new Vector3(-300f, 280f, 0f);
        main.coin_Label = NewLabel(go, "Coins", "");
        main.gem_Sprite = NewSprite(go, "Gem", "gem_icon");
        main.gem_Sprite.transform.localPosition = new Vector3(-100f, 280f, 0f);
        main.gem_Label = NewLabel(go, "Gems", "");
        main.packBag_Sprite = NewSprite(go, "PackBag", "bag_icon");
        main.packBag_Sprite.transform.localPosition = new Vector3(400f, -260f, 0f);
        main.dynamicTipWidget = Child(go, "DynamicTip").AddComponent<DynamicTipWidget>();
        main.dynamicTipWidget.icon_Sprite = NewSprite(main.dynamicTipWidget.gameObject, "TipIcon", "");
        main.dynamicTipWidget.tip_Label = NewLabel(main.dynamicTipWidget.gameObject, "TipText", "");
        // The tip's icon and text start hidden.
        main.dynamicTipWidget.icon_Sprite.gameObject.SetActive(false);
        main.dynamicTipWidget.tip_Label.gameObject.SetActive(false);
        main.lvUpDlgMgr = NewAskDlg<LvUpDlgManager>(go, "LvUpDlg");
    }

    static void NewDynamicBonusEffect(GameObject uiRoot)
    {
        DynamicBonusEffect effect = Child(uiRoot, "DynamicBonusEffect").AddComponent<DynamicBonusEffect>();
        effect.boxDlgMgr = NewAskDlg<AskDlgManager>(effect.gameObject, "BoxDlg");
    }

    /// A hidden dialog with its text, OK / YES / NO buttons and show/close tweens (close over -> CloseOver).
    static T NewAskDlg<T>(GameObject parent, string name) where T : AskDlgManager
    {
        // Child names follow the dialog's name: "BoxDlg" gives BoxDlgText, BoxDlgOK, BoxDlgYES and
        // BoxDlgNO. All three buttons send to the dialog's own object. Passing group 1 means only
        // the hide tween's end calls CloseOver. The dialog is hidden last, after its parts are
        // wired.
        GameObject go = Child(parent, name);
        T dlg = go.AddComponent<T>();
        dlg.dsp_Label = NewLabel(go, name + "Text", "");
        dlg.OKBtn = NewButton(go, name + "OK", "OK", go, "OnOK");
        dlg.YESBtn = NewButton(go, name + "YES", "YES", go, "OnYES");
        dlg.NOBtn = NewButton(go, name + "NO", "NO", go, "OnNO");
        dlg.uiPlayTween = NewPlayTween(go, dlg, "CloseOver", 1);
        go.SetActive(false);
        return dlg;
    }

    /// A button with its label; with a target, its click goes to method on target (NGUI's button message).
    static UIButton NewButton(GameObject parent, string name, string text, GameObject target = null, string method = null)
    {
        UIButton button = Child(parent, name).AddComponent<UIButton>();
        NewLabel(button.gameObject, name + "Label", text);
        // Without a target no UIButtonMessage is added, so clicks are not forwarded here. The
        // label is named after the button plus "Label", which NewWeaponItem relies on.
        if (target != null)
        {
            UIButtonMessage message = button.gameObject.AddComponent<UIButtonMessage>();
            message.target = target;
            message.functionName = method;
        }
        return button;
    }

    /// A menu button (click -> the menu's method) that pulses (AnimationBtn) while its tip shows.
    static AnimationBtn NewPulseButton(GameObject menu, string name, string text, string method)
    {
        GameObject go = NewButton(menu, name, text, menu, method).gameObject;
        AnimationBtn pulse = go.AddComponent<AnimationBtn>();
        pulse.uiButtonScale = go.AddComponent<UIButtonScale>();
        pulse.tweenValue = go.AddComponent<TweenValue>();
        // The pulse is a half-second PingPong TweenValue, left disabled here.
        pulse.tweenValue.style = UITweener.Style.PingPong;
        pulse.tweenValue.duration = 0.5f;
        pulse.tweenValue.enabled = false;
        return pulse;
    }

    /// A hidden pop-up panel whose tween end calls its OnAnimationOver.
    static T NewPanel<T>(GameObject uiRoot, string name) where T : AnimationPanel
    {
        GameObject go = Child(uiRoot, name);
        T panel = go.AddComponent<T>();
        panel.uiPlayTween_Content = NewPlayTween(go, panel, "OnAnimationOver", -1);
        go.SetActive(false);
        return panel;
    }

    /// A scrolling panel prefab: tween, clipped scroll view and its grid.
    static GameObject NewScrollPanel<T>(string name, string title) where T : ScrollAnimationPanel
    {
        // Lays rows out in a vertical column with cells 100 high. Callers may change this
        // afterwards, as the achievement panel does.
        GameObject go = NewTitled(name, title);
        T panel = go.AddComponent<T>();
        panel.uiPlayTween_Content = NewPlayTween(go, panel, "OnAnimationOver", -1);
        panel.scrollViewPanel = Child(go, "ScrollView").AddComponent<UIPanel>();
        panel.scrollViewPanel.gameObject.AddComponent<UIScrollView>();
        panel.uIGrid = Child(panel.scrollViewPanel.gameObject, "Grid").AddComponent<UIGrid>();
        panel.uIGrid.arrangement = UIGrid.Arrangement.Vertical;
        panel.uIGrid.cellHeight = 100f;
        return go;
    }

    static GameObject NewDailyTaskItem()
    {
        GameObject go = NewPrefabRoot("DailyTaskItem");
        DailyTaskItem item = go.AddComponent<DailyTaskItem>();
        item.title_Label = NewLabel(go, "TaskTitle", "");
        item.dsp_Label = NewLabel(go, "TaskDsp", "");
        NewSprite(go, "TaskCoin", "coin_icon");
        item.coin_Label = NewLabel(go, "TaskCoins", "");
        NewSprite(go, "TaskExp", "exp_icon");
        item.exp_Label = NewLabel(go, "TaskExpNum", "");
        item.progress_Slider = Child(go, "TaskProgress").AddComponent<UISlider>();
        item.progress_fg = NewSprite(item.progress_Slider.gameObject, "TaskProgressFg", "progress_fg");
        item.progress_Label = NewLabel(item.progress_Slider.gameObject, "TaskProgressText", "");
        item.boundsBtn = NewButton(go, "TaskClaim", "CLAIM", go, "OnBouns");
        return go;
    }

    static GameObject NewSlotItem()
    {
        GameObject go = NewPrefabRoot("SlotItem");
        SlotItem item = go.AddComponent<SlotItem>();
        item.icon_Sprite = NewSprite(go, "SlotIcon", "");
        item.num_Label = NewLabel(go, "SlotNum", "");
        item.light_Sprite = NewSprite(go, "SlotLight", "slot_light");
        return go;
    }

    static GameObject NewShopItem()
    {
        GameObject go = NewPrefabRoot("ShopItem");
        ShopItem item = go.AddComponent<ShopItem>();
        item.icon_Sprite = NewSprite(go, "ShopIcon", "");
        item.num_Label = NewLabel(go, "ShopNum", "");
        item.price_Label = NewLabel(go, "ShopPrice", "");
        NewButton(go, "ShopBuy", "BUY", go, "OnBuy");
        return go;
    }

    /// Seven days in slots 0..7: coins, coins, gems on day 3, coins, and on day 7 gems (slot 6)
    /// plus a box (slot 7).
    static GameObject NewDailyBonusPanel()
    {
        // There are eight rewards for eight slots, and slot i shows rewards[i], so the array order
        // must follow the slot index.
        string[] rewards = { "1000 coins", "2000 coins", "150 gems", "4000 coins", "5000 coins", "6000 coins", "300 gems", "a box" };
        GameObject go = NewTitled("DailyBonusPanel", "DAILY BONUS");
        DailyBonusPanelManager panel = go.AddComponent<DailyBonusPanelManager>();
        panel.uiPlayTween_Content = NewPlayTween(go, panel, "OnAnimationOver", -1);
        for (int i = 0; i < 8; i++)
        {
            GameObject slot = Child(go, "BonusDay" + i);
            // Slots step 100 units across, from x -350 (slot 0) to x 350 (slot 7).
            slot.transform.localPosition = new Vector3(-350f + 100f * i, 0f, 0f);
            DailyBonusItem item = slot.AddComponent<DailyBonusItem>();
            item.id = i;
            // Slots 0 to 6 read Day 1 to Day 7, and slot 7 also reads Day 7, so day seven's gems
            // and box share one day name.
            NewLabel(slot, "BonusDayName" + i, "Day " + (i < 7 ? i + 1 : 7));
            NewLabel(slot, "BonusDayReward" + i, rewards[i]);
            item.light_Sprite = NewSprite(slot, "BonusToday" + i, "today_light");
            item.received_Sprite = NewSprite(slot, "BonusReceived" + i, "received_mark");
        }
        // These lookups use the names given in the loop, so renaming the slots would leave gemTf
        // and boxTf null.
        panel.gemTf = go.transform.Find("BonusDay6");
        panel.boxTf = go.transform.Find("BonusDay7");
        NewButton(go, "BonusClaim", "CLAIM", go, "OnClaim");
        return go;
    }

    static CTaskPanelManager NewCTaskPanel(GameObject parent)
    {
        GameObject go = Child(parent, "CTaskPanel");
        CTaskPanelManager task = go.AddComponent<CTaskPanelManager>();
        task.bg = NewSprite(go, "CTaskBg", "task_bg");
        task.titleLabel = NewLabel(task.bg.gameObject, "TaskTitle", "");
        task.dspLabel = NewLabel(task.bg.gameObject, "TaskDsp", "");
        task.hpLabel = NewLabel(task.bg.gameObject, "TaskHP", "");
        task.hungerLabel = NewLabel(task.bg.gameObject, "TaskHunger", "");
        // Both horizontal anchors of the background follow the task panel, with the left edge
        // offset 274 units to the left (absolute -274).
        task.bg.leftAnchor.target = go.transform;
        task.bg.rightAnchor.target = go.transform;
        task.bg.leftAnchor.absolute = -274;
        // The move tween starts disabled, and when it finishes it calls MoveFinished on the task
        // panel.
        task.tweenMoveX = go.AddComponent<TweenValue>();
        task.tweenMoveX.enabled = false;
        WireFinished(task.tweenMoveX, task, "MoveFinished");
        return task;
    }

    /// Show (group 0) and hide (group 1) scale tweens; the end of any play (onlyGroup -1), or only
    /// of group onlyGroup's tween (a dialog's close: 1 -> CloseOver), sends method to receiver.
    static UIPlayTween NewPlayTween(GameObject go, MonoBehaviour receiver, string method, int onlyGroup)
    {
        // For example, NewPanel passes -1: neither tween matches, so the UIPlayTween itself calls
        // OnAnimationOver when a play ends. NewAskDlg passes 1: only the hide tween (scale one to
        // zero) calls CloseOver, and the UIPlayTween gets no receiver.
        UIPlayTween playTween = go.AddComponent<UIPlayTween>();
        playTween.tweenTarget = go;
        for (int group = 0; group < 2; group++)
        {
            TweenScale scale = go.AddComponent<TweenScale>();
            scale.tweenGroup = group;
            scale.from = group == 0 ? Vector3.zero : Vector3.one;
            scale.to = group == 0 ? Vector3.one : Vector3.zero;
            scale.duration = 0.3f;
            scale.enabled = false;
            if (group == onlyGroup)
            {
                WireFinished(scale, receiver, method);
            }
        }
        if (onlyGroup < 0)
        {
            playTween.eventReceiver = receiver.gameObject;
            playTween.callWhenFinished = method;
        }
        return playTween;
    }

    /// <summary>
    /// Uses the tweener's name-based finish message: method is called by name on receiver's object,
    /// so the receiver must have a method with that name.
    /// </summary>
    static void WireFinished(UITweener tween, MonoBehaviour receiver, string method)
    {
        tween.eventReceiver = receiver.gameObject;
        tween.callWhenFinished = method;
    }
}
