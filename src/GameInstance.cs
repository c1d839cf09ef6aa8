using UnityEngine;

/// <summary>
/// The game's start and its lasting managers: loads the Datas, the save and the static panels,
/// starts the two play modes, shows the panels play asks for and runs the tutorial steps.
/// </summary>
public class GameInstance
{
    const int BTN_SOUND_ID = 0;
    // The shop row the hamburger offer sits on.
    const int SHOP_HAMBURGER_ID = 0;

    private static GameInstance m_Instance;

    /// <summary>
    /// The instance is stored before Init, so code run while loading gets this one.
    /// </summary>
    public static GameInstance Instance()
    {
        if (m_Instance == null)
        {
            m_Instance = new GameInstance();
            m_Instance.Init();
        }
        return m_Instance;
    }

    public TaskManager TaskMgr;
    public AchivementManager AchMgr;
    public AchivementPanelManager AchPanelMgr;
    public DiaryManager DiaryMgr;
    public BackpackManager BackpackMgr;
    public DelayEventManager DelayEventMgr;
    public SlotManager SlotMgr;
    // The level of the play scene loaded last.
    public LvEditor lvMgr;

    private bool isLoading;
    public bool IsLoading
    {
        get { return isLoading; }
    }

    // The panel shown last through this class, closed by OnBack.
    private IPanel m_CurPanel;

    private GameInstance()
    {
    }

    private void Init()
    {
        TaskData.LoadData();
        CTalkingData.LoadData();
        SlotData.LoadData();
        EnemyData.LoadData();
        EnemyDropRateData.LoadData();
        GameData gameData = GameData.Load();

        TaskMgr = new TaskManager();
        AchMgr = new AchivementManager();
        if (gameData.isNewDay)
        {
            TaskMgr.dailyTaskMgr.InitRecord();
            TaskMgr.dailyTaskMgr.CheckTaskProgress(DTVisitId.STAR_DAY, 1);
        }
        DiaryMgr = new DiaryManager();
        BackpackMgr = new BackpackManager();
        SlotMgr = new SlotManager();
        DelayEventMgr = new DelayEventManager();
        DelayEventMgr.Init();
        gameData.Save();

        ResourceMgr resMgr = ResourceMgr.Instance();
        resMgr.LoadStaticResource();
        resMgr.backpackPanel_GameObject.GetComponent<BackpackPanelManager>().InitWeapon(BackpackMgr, resMgr.weaponItem_Prefab);
        resMgr.dailyTaskPanel_GameObject.GetComponent<DailyTaskPanelManager>().InitItems(TaskMgr.dailyTaskMgr, resMgr.dailyTaskItem_Prefab);
        resMgr.diaryPanel_GameObject.GetComponent<DiaryPanelManager>().InitDiary(DiaryMgr, resMgr.diaryItem_Prefab);
        resMgr.slotPanel_GameObject.GetComponent<SlotPanelManager>().InitItems(SlotMgr, resMgr.slotItem_Prefab);
        resMgr.shopPanel_GameObject.GetComponent<ShopPanelManager>().InitItems(resMgr.shopItem_Prefab);

        // The achievement panel is not among ResourceMgr's static panels: made here the same way.
        GameObject achPanel = Object.Instantiate(Resources.Load("UI/AchivementPanel")) as GameObject;
        achPanel.SetActiveRecursively(false);
        Object.DontDestroyOnLoad(achPanel);
        AchPanelMgr = achPanel.GetComponent<AchivementPanelManager>();
        AchPanelMgr.InitAch(AchMgr, Resources.Load("UI/AchItem") as GameObject);

        // Runs DelayEventMgr each frame in every scene.
        GameObject updater = new GameObject("GameInstance");
        updater.AddComponent<Updater>();
        Object.DontDestroyOnLoad(updater);
    }

    class Updater : MonoBehaviour
    {
        void Update()
        {
            if (!GameInstance.Instance().IsPause())
            {
                GameInstance.Instance().DelayEventMgr.Update();
            }
        }

        // the app goes to the background or quits: what was done is saved
        void OnApplicationPause(bool paused)
        {
            GameInstance.Instance().SaveGame();
        }

        void OnApplicationQuit()
        {
            GameInstance.Instance().SaveGame();
        }
    }

    #region state
    public void Pause()
    {
        GameState.Instance().M_PlayState = PlayState.PAUSE;
    }

    public void Resume()
    {
        GameState.Instance().M_PlayState = PlayState.EMPTY;
    }

    public bool IsPause()
    {
        return GameState.Instance().M_PlayState == PlayState.PAUSE;
    }

    public bool IsEndlessMode()
    {
        return GameState.Instance().M_SceneState == SceneState.ENDLESS;
    }

    // The tutorial is the story level of diary 0.
    public bool IsTutorialLv()
    {
        return GameState.Instance().M_SceneState == SceneState.STORY
            && GameData.Instance().depotData.lastPlayDiaryId == 0;
    }

    public int GetPlayLv()
    {
        return GameData.Instance().depotData.dataRole.lv;
    }

    public void PlayBtnSound()
    {
        SoundManager.Instance().PlaySound2D(BTN_SOUND_ID, 1f);
    }

    /// <summary>
    /// Saves, with the challenge task being played, so the next endless start restores it.
    /// </summary>
    void SaveGame()
    {
        GameData.Instance().depotData.curTaskRecord = TaskMgr.challengeTaskMgr.GetCurTaskRecord();
        GameData.Instance().Save();
    }
    #endregion

    #region start
    /// <summary>
    /// Fresh running data and states, then the play scene is loaded (its world wakes up).
    /// </summary>
    SimulatorWorldController LoadPlayScene(SceneState sceneState)
    {
        isLoading = true;
        GameData.Instance().gRunningData.Reset();
        GameState.Instance().Reset();
        GameState.Instance().M_SceneState = sceneState;
        m_CurPanel = null;
        DelayEventMgr.Init();
        // The load is at once here (Unity's ends the frame first, after a diary row has hidden its
        // list): a lasting panel still open leaves the UI root so the load keeps it.
        foreach (ScrollAnimationPanel panel in Object.FindObjectsOfType<ScrollAnimationPanel>())
        {
            if (panel.IsShowing)
            {
                panel.OnHideOver();
            }
        }
        Application.LoadLevel("PlayScene");
        SimulatorWorldController swc = SimulatorWorldController.instance;
        lvMgr = swc.lvEditor;
        return swc;
    }

    /// <summary>
    /// Plays the story level of depotData.lastPlayDiaryId with its level task and time.
    /// </summary>
    public void OnRestart()
    {
        Diary diary = DiaryMgr.GetDiary(GameData.Instance().depotData.lastPlayDiaryId);
        SimulatorWorldController swc = LoadPlayScene(SceneState.STORY);
        TaskMgr.lvTaskMgr.StartLvTask(diary.TaskId, diary.TaskNum);
        swc.LvLimitedTime = diary.TaskTime;
        if (IsTutorialLv())
        {
            TaskMgr.challengeTaskMgr.GetTutorialTaskId();
            m_TutorialStep = 0;
        }
        isLoading = false;
        PlayPanel.Instance().UpdateUI_Task();
        swc.OnLoadingFnishied_StoryMode();
    }

    /// <summary>
    /// Plays endless mode: the saved unfinished challenge task goes on, else a new one is drawn.
    /// </summary>
    public void OnStartEndless()
    {
        LoadPlayScene(SceneState.ENDLESS);
        TaskRecord record = GameData.Instance().GetCurTaskRecord();
        if (record != null)
        {
            TaskMgr.challengeTaskMgr.LoadLastNotCompletedTask(record);
        }
        else
        {
            TaskMgr.StartTask();
        }
        isLoading = false;
        PlayPanel.Instance().UpdateUI_Task();
        SaveGame();
    }
    #endregion

    #region panels
    void ShowPanel(AnimationPanel panel)
    {
        m_CurPanel = panel;
        panel.OnShow();
    }

    /// <summary>
    /// Back closes the panel shown last, if it is still open and lets itself be closed.
    /// </summary>
    public void OnBack()
    {
        MonoBehaviour panel = m_CurPanel as MonoBehaviour;
        if (panel != null && panel.gameObject.activeSelf && m_CurPanel.IOnBack())
        {
            m_CurPanel = null;
        }
    }

    /// <summary>
    /// Story result: a won level is recorded (score, stars, parts) and saved, then the result
    /// panel tells it.
    /// </summary>
    public void OnGameResult(GameResultState state, int failType)
    {
        int score = 0;
        int stars = 0;
        if (state == GameResultState.VICTORY)
        {
            GRunningData rData = GameData.Instance().gRunningData;
            int timeLeft = Mathf.Max(0, (int)rData.playLeftTime);
            score = rData.killAlienNum * 100 + rData.finishedTaskNum * 200 + timeLeft * 10;
            stars = DiaryMgr.PassDiary(GameData.Instance().depotData.lastPlayDiaryId, score,
                rData.killAlienNum, rData.finishedTaskNum, rData.hurt, timeLeft);
            TaskMgr.dailyTaskMgr.CheckTaskProgress(DTVisitId.SCORE_CHALLENGE, score);
            AchMgr.CheckNewUnlock(12, 1);
            GameData.Instance().Save();
        }
        S_VictoryPanelManager panel = SimulatorWorldController.instance.victoryPanelMgr;
        m_CurPanel = panel;
        panel.ShowResult(state, failType, score, stars);
    }

    public void OnEndlessGameResult()
    {
        SaveGame();
        ShowPanel(SimulatorWorldController.instance.endlessResultPanelMgr);
    }

    /// <summary>
    /// Endless mode reached GameData.LevelDayTimes: a tip to go on to the story levels.
    /// </summary>
    public void OnEndlessNextTipDlg()
    {
        SaveGame();
        MainPanelManager.Instance().lvUpDlgMgr.OnShow("You lived " + GameData.Instance().gRunningData.dayTimes
            + " days! Try the story levels in the diary too.", false);
    }

    public void OnLvTaskPanelShow(LvTaskPanelManager lvTaskPanelMgr, bool fromBtn)
    {
        // endless has no level task
        if (IsEndlessMode())
        {
            return;
        }
        ShowPanel(lvTaskPanelMgr);
    }

    public void OnPausePanelShow(PausePanelManager pausePanelMgr)
    {
        SaveGame();
        ShowPanel(pausePanelMgr);
    }

    // Opens the backpack on the row tipId.
    public void OnDepotShow(int tipId)
    {
        BackpackPanelManager panel = ResourceMgr.Instance().backpackPanel_GameObject.GetComponent<BackpackPanelManager>();
        m_CurPanel = panel;
        panel.OnShow(tipId);
    }

    public void OnShopShow_Hamburger()
    {
        ScrollAnimationPanel panel = ResourceMgr.Instance().shopPanel_GameObject.GetComponent<ScrollAnimationPanel>();
        m_CurPanel = panel;
        panel.OnShow(SHOP_HAMBURGER_ID);
    }
    #endregion

    #region tutorial
    // The tutorial's steps in order; each moves on when its hook comes while it is current.
    const int STEP_MISSION = 0;
    const int STEP_ATTACK = 1;
    const int STEP_JUMP = 2;
    const int STEP_TONGUE = 3;
    const int STEP_KILL_ENEMY = 4;
    const int STEP_BAG = 5;
    const int STEP_WEAPON_UI = 6;
    const int STEP_USE_WEAPON = 7;
    const int STEP_HAMBURGER = 8;
    const int STEP_EAT_HAMBURGER = 9;
    const int STEP_TASK_COMPLETED = 10;

    // What the player is asked to do while each step is current.
    static readonly string[] TUTORIAL_DSPS = new string[]
    {
        "",
        "Tap ATTACK to hit what is in front of you",
        "Tap JUMP to jump",
        "Tap TONGUE to grab the nearest thing",
        "Find an alien and beat it",
        "The alien dropped a part: open your BAG",
        "Here are your weapons",
        "Tap POWER to use your weapon",
        "Finish your mission, and keep an eye on your HP",
        "Your HP is low: tap FOOD to eat a hamburger",
        "Finish your mission",
    };

    private int m_TutorialStep = -1;

    void NextTutorialStep(int step)
    {
        if (!IsTutorialLv() || m_TutorialStep != step)
        {
            return;
        }
        m_TutorialStep++;
        ShowTutorialDsp();
    }

    void ShowTutorialDsp()
    {
        if (m_TutorialStep < TUTORIAL_DSPS.Length)
        {
            TutorialPanelManager.Instance().ShowDsp(TUTORIAL_DSPS[m_TutorialStep]);
        }
        else
        {
            TutorialPanelManager.Instance().HidDsp();
        }
    }

    // The level task panel's show is over.
    public void Tutorial_StoryMode()
    {
        NextTutorialStep(STEP_MISSION);
    }

    public void Tutorail_OnAttackBtnOver()
    {
        NextTutorialStep(STEP_ATTACK);
    }

    public void Tutorial_OnJumpStepOver()
    {
        NextTutorialStep(STEP_JUMP);
    }

    public void Tutorial_OnTongueStepOver()
    {
        NextTutorialStep(STEP_TONGUE);
    }

    public void Tutorial_OnKillEnemy()
    {
        NextTutorialStep(STEP_KILL_ENEMY);
    }

    public void Tutorial_OnBagStepOver()
    {
        NextTutorialStep(STEP_BAG);
    }

    // The backpack's show is over.
    public void Tutorial_Weapon_UI_Region()
    {
        NextTutorialStep(STEP_WEAPON_UI);
    }

    // The backpack list moved to its row: the step text is shown again.
    public void Tutorial_ReloadWeapon_UI_Update()
    {
        if (IsTutorialLv() && m_TutorialStep >= 0)
        {
            ShowTutorialDsp();
        }
    }

    public void Tutorial_OnUseWeaponStepOver()
    {
        if (IsTutorialLv() && m_TutorialStep == STEP_USE_WEAPON)
        {
            GameData.Instance().settingData.tutorial_Weapon_Over = true;
            GameData.Instance().Save();
        }
        NextTutorialStep(STEP_USE_WEAPON);
    }

    // HP is below 30%.
    public void Tutorial_Hamburger()
    {
        NextTutorialStep(STEP_HAMBURGER);
    }

    public void Tutorial_EatHamburgerStepOver()
    {
        NextTutorialStep(STEP_EAT_HAMBURGER);
    }

    public void Tutorial_OnTaskCompeltedStepOver()
    {
        NextTutorialStep(STEP_TASK_COMPLETED);
    }
    #endregion
}
