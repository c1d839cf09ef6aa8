// The collections' part of the scenes: backpack, diary and achievement prefabs, and in the menu
// the bull carousel, the diary list and the rows' short names, wired as their prefabs would be.
using UnityEngine;

public static partial class Scene
{
    static partial void RegisterPrefabs_Collections()
    {
        EngineHost.RegisterPrefab("UI/WeaponItem", NewWeaponItem());
        EngineHost.RegisterPrefab("UI/BackpackPanel", NewBackpackPanel());
        EngineHost.RegisterPrefab("UI/DiaryItem", NewDiaryItem());
        GameObject diaryPanel = NewScrollPanel<DiaryPanelManager>("DiaryPanel", "DIARY");
        EngineHost.RegisterPrefab("UI/DiaryPanel", diaryPanel);
        EngineHost.RegisterPrefab("UI/AchItem", NewAchItem());
        GameObject achPanel = NewScrollPanel<AchivementPanelManager>("AchivementPanel", "ACHIEVEMENTS");
        UIGrid achGrid = achPanel.GetComponent<AchivementPanelManager>().uIGrid;
        achGrid.arrangement = UIGrid.Arrangement.Horizontal;
        achGrid.cellWidth = 300f;
        EngineHost.RegisterPrefab("UI/AchivementPanel", achPanel);
    }

    static partial void BuildMenu_Collections(GameObject uiRoot)
    {
        NewShowBull(uiRoot);

        // the menu's diary list, one row a story level
        GameObject diaryGo = NewScrollPanel<NewDiaryPanelManager>("NewDiaryPanel", "STORY");
        NewDiaryPanelManager newDiary = diaryGo.GetComponent<NewDiaryPanelManager>();
        newDiary.items = new DiaryItemContent[DiaryManager.DIARY_NUM];
        for (int i = 0; i < newDiary.items.Length; i++)
        {
            newDiary.items[i] = NewDiaryItemContent(newDiary.uIGrid.gameObject, "DiaryContent" + i);
        }
        uiRoot.transform.Find("MenuPanel").GetComponent<MenuPanelManager>().newDiaryPanelMgr = newDiary;

        // The lasting panels and their rows get short names that `send` can reach.
        ResourceMgr res = ResourceMgr.Instance();
        NameRows(res.backpackPanel_GameObject, "BackpackPanel", res.backpackPanel_GameObject.GetComponent<BackpackPanelManager>().weaponUIGrid, "WeaponItem");
        NameRows(res.diaryPanel_GameObject, "DiaryPanel", res.diaryPanel_GameObject.GetComponent<ScrollAnimationPanel>().uIGrid, "DiaryItem");
        AchivementPanelManager ach = GameInstance.Instance().AchPanelMgr;
        NameRows(ach.gameObject, "AchivementPanel", ach.uIGrid, "AchItem");
    }

    static void NameRows(GameObject panel, string name, UIGrid grid, string rowName)
    {
        panel.name = name;
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            grid.transform.GetChild(i).name = rowName + i;
        }
    }

    /// The carousel: three bull stands 120 degrees apart, each holding its bull model, turned by
    /// its tween (end -> EndMoveAnimation), and the touch area over it.
    static void NewShowBull(GameObject uiRoot)
    {
        GameObject go = new GameObject("ShowBull");
        go.SetActive(false);
        ShowBullManager showBull = go.AddComponent<ShowBullManager>();
        Transform[] stands = new Transform[3];
        GameObject[] models = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject stand = Child(go, "ShowBull" + i);
            stand.transform.localPosition = Quaternion.Euler(new Vector3(0f, -120f * i, 0f)) * new Vector3(0f, 0f, -3f);
            stands[i] = stand.transform;
            models[i] = Child(stand, "Bull" + i);
        }
        showBull.tf_Bull0 = stands[0];
        showBull.tf_Bull1 = stands[1];
        showBull.tf_Bull2 = stands[2];
        showBull.go_Bull1 = models[1];
        showBull.go_Bull2 = models[2];
        showBull.tweenValue = go.AddComponent<TweenValue>();
        showBull.tweenValue.duration = 0.5f;
        showBull.tweenValue.enabled = false;
        WireFinished(showBull.tweenValue, showBull, "EndMoveAnimation");
        go.SetActive(true);

        Child(uiRoot, "ShowBullTouch").AddComponent<ShowBullTouchHandler>();
    }

    // ---- backpack ----

    static GameObject NewWeaponItem()
    {
        GameObject go = NewPrefabRoot("WeaponItem");
        WeaponItem item = go.AddComponent<WeaponItem>();
        item.iconSprite = NewSprite(go, "WeaponIcon", "");
        item.nameLabel = NewLabel(go, "WeaponName", "");
        item.dspLabel = NewLabel(go, "WeaponDsp", "");
        item.partsSprite = NewSprite(go, "WeaponPartsIcon", "");
        item.partsLabel = NewLabel(go, "WeaponParts", "");
        item.equipBtn = NewButton(go, "WeaponEquip", "");
        item.equipLabel = item.equipBtn.transform.Find("WeaponEquipLabel").GetComponent<UILabel>();
        return go;
    }

    /// Weapon and props tabs, each a clipped scroll view with its grid.
    static GameObject NewBackpackPanel()
    {
        GameObject go = NewTitled("BackpackPanel", "BACKPACK");
        BackpackPanelManager panel = go.AddComponent<BackpackPanelManager>();
        panel.uiPlayTween_Content = NewPlayTween(go, panel, "OnAnimationOver", -1);
        panel.weaponOn_Sprite = NewSprite(go, "WeaponTabOn", "tab_weapon_on");
        panel.weaponOff_Sprite = NewSprite(go, "WeaponTabOff", "tab_weapon_off");
        panel.propsOn_Sprite = NewSprite(go, "PropsTabOn", "tab_props_on");
        panel.propsOff_Sprite = NewSprite(go, "PropsTabOff", "tab_props_off");
        panel.weaponScrollPanel = Child(go, "WeaponScrollView").AddComponent<UIPanel>();
        panel.weaponScrollPanel.gameObject.AddComponent<UIScrollView>();
        panel.weaponUIGrid = Child(panel.weaponScrollPanel.gameObject, "WeaponGrid").AddComponent<UIGrid>();
        panel.weaponUIGrid.cellWidth = 250f;
        panel.propsScrollPanel = Child(go, "PropsScrollView").AddComponent<UIPanel>();
        panel.propsScrollPanel.gameObject.AddComponent<UIScrollView>();
        panel.propsUIGrid = Child(panel.propsScrollPanel.gameObject, "PropsGrid").AddComponent<UIGrid>();
        NewLabel(panel.propsUIGrid.gameObject, "PropsEmpty", "No props yet");
        return go;
    }

    // ---- diary ----

    /// The parts of both diary rows: mode widgets with their buttons, stats, parts and stars.
    class DiaryRowParts
    {
        public UIWidget retry, start, unlock;
        public UILabel unlockCost, dsp, score, kills, task, hurt;
        public UISprite[] parts = new UISprite[3], partsGet = new UISprite[3], stars = new UISprite[3];
        public UILabel[] partsLabels = new UILabel[3];
    }

    /// The new layout keeps its stars with the retry stats; the old one shows them in every mode.
    static DiaryRowParts NewDiaryRowParts(GameObject go, bool starsInRetry)
    {
        DiaryRowParts p = new DiaryRowParts();
        p.retry = Child(go, "ModeRetry").AddComponent<UIWidget>();
        p.start = Child(go, "ModeStart").AddComponent<UIWidget>();
        p.unlock = Child(go, "ModeUnlock").AddComponent<UIWidget>();
        NewButton(p.retry.gameObject, "RetryBtn", "RETRY");
        p.score = NewLabel(p.retry.gameObject, "Score", "");
        p.kills = NewLabel(p.retry.gameObject, "Kills", "");
        p.task = NewLabel(p.retry.gameObject, "Tasks", "");
        p.hurt = NewLabel(p.retry.gameObject, "Hurt", "");
        for (int i = 0; i < 3; i++)
        {
            p.parts[i] = NewSprite(p.retry.gameObject, "Parts" + (i + 1), "question_mark");
            p.partsGet[i] = NewSprite(p.parts[i].gameObject, "PartsGet" + (i + 1), "got_mark");
            p.partsLabels[i] = NewLabel(p.parts[i].gameObject, "PartsNum" + (i + 1), "");
            UISprite starBg = NewSprite(starsInRetry ? p.retry.gameObject : go, "StarBg" + i, "star_bg");
            p.stars[i] = NewSprite(starBg.gameObject, "Star" + i, "star_icon");
        }
        p.dsp = NewLabel(p.start.gameObject, "DiaryDsp", "");
        NewButton(p.start.gameObject, "StartBtn", "START");
        p.unlockCost = NewLabel(p.unlock.gameObject, "UnlockCost", "");
        NewButton(p.unlock.gameObject, "UnlockBtn", "UNLOCK");
        return p;
    }

    static GameObject NewDiaryItem()
    {
        GameObject go = NewPrefabRoot("DiaryItem");
        DiaryItem item = go.AddComponent<DiaryItem>();
        item.bg1_Sprite = NewSprite(go, "DiaryBg1", "");
        item.bg2_Sprite = NewSprite(go, "DiaryBg2", "");
        item.titleLabel = NewLabel(go, "DiaryTitle", "");
        item.survivedMarkSprite = NewSprite(go, "Survived", "survived_mark");
        item.timeLineBg_Sprite = NewSprite(go, "TimeLineBg", "time_line_bg");
        item.timeLine_Sprite = NewSprite(go, "TimeLine", "time_line");
        item.timePointBg_Sprite = NewSprite(go, "TimePointBg", "time_point_bg");
        item.timePoint_Sprite = NewSprite(go, "TimePoint", "time_point");
        item.timeLine_Label = NewLabel(go, "TimeLineText", "");
        DiaryRowParts p = NewDiaryRowParts(go, false);
        item.mode_Retry_Widget = p.retry;
        item.mode_Start_Widget = p.start;
        item.mode_Unlock_Widget = p.unlock;
        item.unlockCost_Label = p.unlockCost;
        item.dsp_Label = p.dsp;
        item.score_Label = p.score;
        item.killAilen_Label = p.kills;
        item.task_Label = p.task;
        item.hurt_Label = p.hurt;
        item.start_Sprites = p.stars;
        item.parts1_Sprite = p.parts[0];
        item.parts1_Get_Sprite = p.partsGet[0];
        item.parts1_Label = p.partsLabels[0];
        item.parts2_Sprite = p.parts[1];
        item.parts2_Get_Sprite = p.partsGet[1];
        item.parts2_Label = p.partsLabels[1];
        item.parts3_Sprite = p.parts[2];
        item.parts3_Get_Sprite = p.partsGet[2];
        item.parts3_Label = p.partsLabels[2];
        return go;
    }

    static DiaryItemContent NewDiaryItemContent(GameObject grid, string name)
    {
        GameObject go = Child(grid, name);
        DiaryItemContent item = go.AddComponent<DiaryItemContent>();
        item.bg1_Sprite = NewSprite(go, "DiaryBg", "");
        item.missionDsp_Label = NewLabel(go, "Mission", "");
        DiaryRowParts p = NewDiaryRowParts(go, true);
        item.mode_Retry_Widget = p.retry;
        item.mode_Start_Widget = p.start;
        item.mode_Unlock_Widget = p.unlock;
        item.unlockCost_Label = p.unlockCost;
        item.dsp_Label = p.dsp;
        item.score_Label = p.score;
        item.killAilen_Label = p.kills;
        item.task_Label = p.task;
        item.hurt_Label = p.hurt;
        item.star_Sprites = p.stars;
        item.parts1_Sprite = p.parts[0];
        item.parts1_Get_Sprite = p.partsGet[0];
        item.parts1_Label = p.partsLabels[0];
        item.parts2_Sprite = p.parts[1];
        item.parts2_Get_Sprite = p.partsGet[1];
        item.parts2_Label = p.partsLabels[1];
        item.parts3_Sprite = p.parts[2];
        item.parts3_Get_Sprite = p.partsGet[2];
        item.parts3_Label = p.partsLabels[2];
        return item;
    }

    // ---- achievements ----

    /// A row: reward gem (or coin) with box, or the gem alone centred; progress; claim button;
    /// three stars that pop in with a scale tween.
    static GameObject NewAchItem()
    {
        GameObject go = NewPrefabRoot("AchItem");
        AchItem item = go.AddComponent<AchItem>();
        item.title = NewLabel(go, "AchTitle", "");
        item.dsp = NewLabel(go, "AchDsp", "");
        item.gem = NewSprite(go, "AchGem", "gem");
        item.gemNum = NewLabel(go, "AchGemNum", "");
        item.box = NewSprite(go, "AchBox", UISpriteName.BOX);
        item.boxNum = NewLabel(go, "AchBoxNum", "");
        item.gem_Mid = NewSprite(go, "AchGemMid", "gem");
        item.gemNum_Mid = NewLabel(go, "AchGemMidNum", "");
        item.bonusBtn = NewButton(go, "AchClaim", "CLAIM");
        item.progress = Child(go, "AchProgress").AddComponent<UIProgressBar>();
        item.progressFg = NewSprite(item.progress.gameObject, "AchProgressFg", "progress_fg");
        item.progressValue = NewLabel(item.progress.gameObject, "AchPercent", "");
        item.stars = new UISprite[3];
        item.unStars = new UISprite[3];
        for (int i = 0; i < 3; i++)
        {
            item.unStars[i] = NewSprite(go, "AchUnStar" + i, "star_grey");
            item.stars[i] = NewSprite(item.unStars[i].gameObject, "AchStar" + i, "star_icon");
            TweenScale pop = item.stars[i].gameObject.AddComponent<TweenScale>();
            pop.from = Vector3.zero;
            pop.to = Vector3.one;
            pop.duration = 0.3f;
            pop.enabled = false;
            item.stars[i].gameObject.SetActive(false);
        }
        return go;
    }
}
