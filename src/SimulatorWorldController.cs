/*
 * Runs the play scene. Awake publishes the static instance, fetches the player components, builds
 * the scene managers and timers, then loads save data and level resources. Each frame, unless the
 * game is paused or loading, Update runs the endless or story loop. That loop ticks timers, scene
 * delay events and the player, advances the clock, drains hunger and health, and checks for death.
 * The gameOver flag in GameData's running data is shared by these paths: once it is set, the
 * clocks stop, bag and pause are refused, victory is not entered again and death is not checked
 * again. Results are reported through GameInstance.
 */
using UnityEngine;

public class SimulatorWorldController : MonoBehaviour 
{
    public static SimulatorWorldController instance;
    
    #region Member
    public GameObject player;
    private BullPlayer bullPlayer;
    private BullPlayerController bullPlayerController;
    public BarnController barnController;

    private JoystickHandler joystickHandler;
    public static PlayerSetting playerSetting;
    public BasketballFrame BasketballFrame;
    
    //object_interactio
    private InteractHandlerMananger interactHandlerManager;
    public InteractHandlerMananger IHM
    {
        get
        {
            return interactHandlerManager;
        }
    }

    //UI
    public GameObject InfPanel;
    private S_InfPanelManager infPanelManager;
    public S_InfPanelManager InfPanelManager
    {
        get { return infPanelManager; }
    }

    [System.NonSerialized]
    public BackpackPanelManager backpackPanelManager;

    public BullPlayer BullPlayer
    {
        get
        {
            return bullPlayer;
        }

        set
        {
            bullPlayer = value;
        }
    }


    public BullPlayerController BPC
    {
        get
        {
            return bullPlayerController;
        }

        set
        {
            bullPlayerController = value;
        }
    }
    #endregion

    //manager
    public LvEditor lvEditor;
    #region init
    //--------------------------init----------------------------

    [System.NonSerialized]
    public HideManager hideManager;
    public PausePanelManager pausePanelMgr;
    public S_VictoryPanelManager victoryPanelMgr;
    public EndlessResultManagerPanel endlessResultPanelMgr;
    public PlaySceneMusicManager playSceneMusicMgr;

    public HelpPanelManager helpPanelMgr;

    private DelayEventManager sceneDelayEventMgr;
    public DelayEventManager SceneDelayEventMgr
    {
        get
        {
            return sceneDelayEventMgr;
        }
    }

    public Transform UIRoot3DTf;

    /// <summary>
    /// Managers are created only once but re-initialised on every call, and the timers follow the
    /// same pattern. InfPanel must be assigned in the scene, since its S_InfPanelManager is fetched
    /// here.
    /// </summary>
    private void Init()
    {
        if (interactHandlerManager == null)
        {
            interactHandlerManager = new InteractHandlerMananger(this);
        }
        interactHandlerManager.Init();

        if (sceneDelayEventMgr == null)
        {
            sceneDelayEventMgr = new DelayEventManager();
        }
        sceneDelayEventMgr.Init();

        infPanelManager = InfPanel.GetComponent<S_InfPanelManager>();
        infPanelManager.Init();
        hideManager = GetComponent<HideManager>();

        InitEndlessTimer();
        InitStoryTimer();
    }
    //load save data
    private void LoadData()
    {
        GameData.Load();
        ResourceMgr.Instance().LoadDynamicResource();
    }

    //load game prefabe
    private void LoadPrefabe()
    {
        LvResourceMgr.Load();
    }

    /// <summary>
    /// Player components and BullPlayer are created before the managers and timers; save data and
    /// level resources are loaded last.
    /// </summary>
    void Awake()
    {
        Debug.Log("simulate world controller awake");
        instance = this;
        Create();
        Init();
        LoadData();
        LoadPrefabe();

        Debug.Log(" end simulate world controller awake");
    }



    //------------------------Init_End-------------------------
    #endregion
    #region Start
    //------------------------------Start---------------------------
    void Start()
    {
    }

    void Update()
    {
        // While paused or loading, nothing advances, including the clocks, hunger and the death
        // check. Scene states other than ENDLESS and STORY run no loop here.
        if (GameState.Instance().M_PlayState == PlayState.PAUSE || GameInstance.Instance().IsLoading)
        {
            return;
        }
        switch (GameState.Instance().M_SceneState)
        {
            case SceneState.ENDLESS:
                Update_EndlessMode();
                break;
            case SceneState.STORY:
                Update_StoryMode();
                break;
        }

    }


    private MTime endlessModeTimer;
    void InitEndlessTimer()
    {
        if (endlessModeTimer == null)
        {
            // Created and hooked once, restarted every time InitEndlessTimer runs, and ticked only
            // by the endless loop.
            endlessModeTimer = new MTime(60);
            endlessModeTimer.OnTime += OnEndlessModeTime;
            endlessModeTimer.Init();
        }

        endlessModeTimer.Restart(false);
    }
    void OnEndlessModeTime()
    {
        GameInstance.Instance().TaskMgr.dailyTaskMgr.CheckTaskProgress(1, 1);
    }
    void Update_EndlessMode()
    {
        // Only the endless loop advances the day clock; the story loop uses UpdatePlayTime
        // instead.
        endlessModeTimer.Update();
        sceneDelayEventMgr.Update();
        bullPlayer.Update();
        UpdatePlayDayTime();
        UpdateHpAndHunger();
        CheckDie();
    }

    /// <summary>
    /// Called from UpdatePlayDayTime when a day's time runs out. It raises dayTimes by one and
    /// reports the new day to interactables, achievements and daily tasks.
    /// </summary>
    void OnNewDay()
    {
        IHM.OnInteract(string.Empty, InteractAction.NEWDAY);
        GameInstance.Instance().AchMgr.CheckNewUnlock(11, 1);
        GameInstance.Instance().TaskMgr.dailyTaskMgr.CheckTaskProgress(2, 1);
        GameData.Instance().gRunningData.dayTimes++;
        GameState gState = GameState.Instance();
        if (gState.M_SceneState == SceneState.ENDLESS)
        {
            // Because this uses equality, the tip appears only when dayTimes first reaches
            // LevelDayTimes, not on later days.
            if (GameData.Instance().gRunningData.dayTimes == GameData.LevelDayTimes)
            {
                GameInstance.Instance().OnEndlessNextTipDlg();
            }
        }
        else if (gState.M_SceneState == SceneState.STORY)
        {
            if (GameData.Instance().gRunningData.dayTimes >= lvLimitedTime)
            {
                OnGameResult(GameResultState.FAILED, S_VictoryPanelManager.FAILTYPE_TIMEOUT);
            }
        }
        // Subtracting instead of zeroing keeps the overshoot: if OneDayTime were 100 and
        // playDayTime reached 100.3, the next day would start at 0.3.
        GameData.Instance().gRunningData.playDayTime -= GameData.OneDayTime;
    }

    void UpdatePlayDayTime()
    {
        if (GameData.Instance().gRunningData.gameOver)
        {
            return;
        }
        GameData.Instance().gRunningData.playDayTime += Time.deltaTime;
        float leftTime = GameData.OneDayTime - GameData.Instance().gRunningData.playDayTime;
        // At most one day passes per frame, since OnNewDay subtracts only a single day's length.
        if (leftTime <= 0)
        {
            OnNewDay();
        }

        PlayPanel.Instance().UpdateUI_DayTimes(GameData.Instance().gRunningData.dayTimes);
        PlayPanel.Instance().UpdateDayUI_TimesProgress(GameData.Instance().gRunningData.GetOneDayPlayPrecent());
    }
    void Update_StoryMode()
    {
        sceneDelayEventMgr.Update();
        bullPlayer.Update();
        UpdatePlayTime();
        UpdateHpAndHunger();
        CheckDie();
    }

    /// <summary>
    /// Set from outside through LvLimitedTime; UpdatePlayTime compares it with seconds played.
    /// </summary>
    private int lvLimitedTime = 5;
    public int LvLimitedTime
    {
        get { return lvLimitedTime; }
        set { lvLimitedTime = value; }
    }
    public void UpdatePlayTime()
    {
        // In the tutorial, or after the game ends, the story clock stops, and so do the time label
        // and the warning timer.
        if (GameData.Instance().gRunningData.gameOver || GameInstance.Instance().IsTutorialLv())
        {
            return;
        }

        storyMode_LimitedTime_Timer.Update();
        GRunningData runningData = GameData.Instance().gRunningData;

        runningData.playTime += Time.deltaTime;
        // playTime accumulates Time.deltaTime, so the limit here is counted in seconds.
        runningData.playLeftTime = lvLimitedTime - runningData.playTime;
        if (runningData.playLeftTime <= 0)
        {
            OnTimeOut();
            // Setting gameOver after OnTimeOut makes later frames return above, so the time-out is
            // reported only once.
            GameData.Instance().gRunningData.gameOver = true;
        }

    }

    /// <summary>
    /// game result -> time out
    /// </summary>
    void OnTimeOut()
    {
        GameState.Instance().M_GameResultState = GameResultState.FAILED;
        OnGameResult(GameResultState.FAILED, S_VictoryPanelManager.FAILTYPE_TIMEOUT);
        storyMode_LimitedTime_Timer.Pause();
    }


    /// <summary>
    /// When fewer than this many seconds remain, each label refresh also plays the warning sound.
    /// </summary>
    private float timeTipTime = 30;
    private MTime storyMode_LimitedTime_Timer;
    /// <summary>
    /// init timer for limited time
    /// </summary>
    void InitStoryTimer()
    {
        if (storyMode_LimitedTime_Timer == null)
        {
            // Ticked only from UpdatePlayTime; each firing refreshes the countdown label.
            storyMode_LimitedTime_Timer = new MTime(1f);
            storyMode_LimitedTime_Timer.OnTime += OnStoryMode_LimitedTime;
            storyMode_LimitedTime_Timer.Init();
        }

        storyMode_LimitedTime_Timer.Restart(false);
    }
    /// <summary>
    /// update limited time label
    /// </summary>
    void OnStoryMode_LimitedTime()
    {
        // Negative remaining time is clamped to 0 so the label never shows a negative value.
        float leftTime = lvLimitedTime - GameData.Instance().gRunningData.playTime;
        if (leftTime < 0)
        {
            leftTime = 0;
        }
        if (leftTime < timeTipTime)
        {
            SoundManager.Instance().PlaySound2D(22, 1f);
            Debug.Log(" left time tip ....");
        }
        string str = MathUtil.GetTimeString_ms(leftTime);
        PlayPanel.Instance().UpdateUI_TimeLabel(str);
    }

    /// <summary>
    /// update time label
    /// </summary>
    private void UpdateTaskTimeLabel()
    {
        OnStoryMode_LimitedTime();
    }
    /// <summary>
    /// 视图加载完成后被回调，开始游戏
    /// </summary>
    public void OnLoadingFnishied_StoryMode()
    {
        // The tutorial has no time limit: no time label and no warning.
        if (!GameInstance.Instance().IsTutorialLv())
        {
            UpdateTaskTimeLabel();
        }
        // Passes false here, whereas the task button handler passes true.
        GameInstance.Instance().OnLvTaskPanelShow(lvTaskPanelMgr, false);
        lvTaskPanelMgr.OnShowOver_Delegate = GameInstance.Instance().Tutorial_StoryMode;

    }

    /// <summary>
    /// Takes level and progress snapshots before and after adding exp so the panel can animate from
    /// the old values to the new ones. Returns AddExp's result unchanged.
    /// </summary>
    public bool RoleAddExp(int exp)
    {
        int oriLv = GameData.Instance().depotData.dataRole.lv;
        float oriLvProgress = GameData.Instance().depotData.dataRole.GetLvProgress();
        bool bool_lv = GameData.Instance().depotData.dataRole.AddExp(exp);
        

        int curLv = GameData.Instance().depotData.dataRole.lv;
        float curProgress = GameData.Instance().depotData.dataRole.GetLvProgress();

        PlayPanel.Instance().Start_Lv_Animation(oriLvProgress, curProgress, oriLv, curLv);
        return bool_lv;
    }

    public LvTaskPanelManager lvTaskPanelMgr;

    public  LvTargetViewTracker lvTargetViewTracker;

    public void OnVictory()
    {
        // Ignored once the game has ended, and only STORY mode reacts. gameOver is set at once so
        // the time-out and death checks stop while the victory waits.
        if (GameData.Instance().gRunningData.gameOver)
        {
            return;
        }

        if (GameState.Instance().M_SceneState == SceneState.STORY)
        {
            IHM.OnInteract(string.Empty, InteractAction.MISSION_COMPLETED);
            GameData.Instance().gRunningData.gameOver = true;
            if (GameInstance.Instance().IsTutorialLv())
            {
                // The result panel follows after a delay of 2 in the tutorial and 4 otherwise.
                OnVictoryDelay(2);
                TutorialPanelManager.Instance().HidDsp();
            }
            else
            {
                OnVictoryDelay(4f);
                infPanelManager.talkingDlgMgr.ShowOuter(20);
            }
        }
    }

    void OnVictoryDelay(float delayTime)
    {
        // The pooled DelayEvent goes to GameInstance's DelayEventMgr, not to the
        // SceneDelayEventMgr that this object's Update ticks.
        DelayEvent delayEvent = DelayEvent.Instance().pools.Obtain();
        delayEvent.delayTime = delayTime;
        delayEvent.OnDelay = ShowVictory;
        GameInstance.Instance().DelayEventMgr.AddDelayEvent(delayEvent);
    }

    void ShowVictory()
    {
        // Tutorial levels first finish their task-completed step; then every level records VICTORY
        // and reports it with fail type 0.
        if (GameInstance.Instance().IsTutorialLv())
        {
            GameInstance.Instance().Tutorial_OnTaskCompeltedStepOver();
        }
        GameState.Instance().M_GameResultState = GameResultState.VICTORY;
        OnGameResult(GameResultState.VICTORY, 0);
    }

    void OnGameResult(GameResultState state, int failType)
    {
        GameInstance.Instance().OnGameResult(state, failType);
    }
    /// <summary>
    /// Endless mode goes to the endless result; story mode records FAILED with the died fail type;
    /// other scene states do nothing.
    /// </summary>
    public void OnBullDied()
    {
        GameState gState = GameState.Instance();
        if (gState.M_SceneState == SceneState.ENDLESS)
        {
            GameInstance.Instance().OnEndlessGameResult();
        }
        else if (gState.M_SceneState == SceneState.STORY)
        {
            GameState.Instance().M_GameResultState = GameResultState.FAILED;
            OnGameResult(GameResultState.FAILED, S_VictoryPanelManager.FAILTYPE_DIED);
        }
    }


    void CheckDie()
    {
        if (GameInstance.Instance().IsTutorialLv())
        {
            return;
        }
        // Health must be exactly zero. BPC.OnDie runs once, because gameOver is set right after
        // and blocks the next frame.
        if (GameData.Instance().gRunningData.hpPercent == 0 && !GameData.Instance().gRunningData.gameOver)
        {
            BPC.OnDie();
            GameData.Instance().gRunningData.gameOver = true;
        }
    }

    //update hp and hunger
    void UpdateHpAndHunger()
    {
        // Hunger drains by its per-second rate times the frame time; health drains only while
        // hunger is exactly 0.
        GRunningData rData = GameData.Instance().gRunningData;
        float oriPercent = rData.hungerPercent;
        float oriHpPercent = rData.hpPercent;
        rData.ReduceHunger_ByPercent(Time.deltaTime * GameData.PER_SECOND_LOSS_HUNGER);
        float curPercent = rData.hungerPercent;
        // Talk lines fire only on the frame a value crosses a threshold: hunger going from 0.21 to
        // 0.19 shows talk id 35 once. Because of the else, a frame that crosses both 0.5 and 0.2
        // shows only the 20% line.
        if (curPercent < 0.2f && oriPercent>= 0.2f)
        {
            //饥饿≤20%低声呻吟(吟）
            InfPanelManager.talkingDlgMgr.ShowOuter(35); 
        }
        else if (curPercent < 0.5f && oriPercent >= 0.5f)
        {
            //饥饿≤50%雄反刍
            InfPanelManager.talkingDlgMgr.ShowOuter(34); 
        }
        if (curPercent == 0)
        {
            GameData.Instance().gRunningData.ReduceHp_ByPercent(Time.deltaTime * GameData.PER_SECOND_LOSS_HP);
        }
        float curHpPercent = rData.hpPercent;
        if (curHpPercent < 0.2f && oriHpPercent >= 0.2f)
        {
            //血量≤20%雄反刍
            InfPanelManager.talkingDlgMgr.ShowOuter(33); 
        }
        if (GameInstance.Instance().IsTutorialLv()
            && curHpPercent < 0.1f)
            curHpPercent = 0.1f;
        PlayPanel.Instance().UpdateUI_HpAndHunger();

        // Called on every frame while health stays below 0.3 and the game is still running.
        if (curHpPercent < 0.3f && !GameData.Instance().gRunningData.gameOver)
        {
            GameInstance.Instance().Tutorial_Hamburger();
        }
    }

    #endregion
    #region Create element
    void InitComponet()
    {
        // playerSetting is static, so it holds the component from the most recently created
        // controller.
        playerSetting = gameObject.GetComponent<PlayerSetting>(); 
        bullPlayerController = player.GetComponentInChildren<BullPlayerController>() as BullPlayerController;
        joystickHandler = player.GetComponentInChildren<JoystickHandler>() as JoystickHandler;
        // Joystick input is wired to the same controller that the buttons below use.
        joystickHandler.SetBullPlayerController(bullPlayerController);
    }

    void Create()
    {
        InitComponet();
        bullPlayer = new BullPlayer(this);
    }

    #endregion
    #region btn event
    //bag，pause，shooting，tounge，food
    public void OnAttack()
    {
        // Each button handler plays the click sound, acts through the player controller, then
        // reports the matching tutorial step.
        GameInstance.Instance().PlayBtnSound();
        bullPlayerController.OnAttack();
        GameInstance.Instance().Tutorail_OnAttackBtnOver();
    }

    public void OnJump()
    {
        GameInstance.Instance().PlayBtnSound();
        bullPlayerController.OnJump();
        GameInstance.Instance().Tutorial_OnJumpStepOver();
    }
    
    public void OnTongue()
    {
        GameInstance.Instance().PlayBtnSound();
        bullPlayerController.OnTongue();
        GameInstance.Instance().Tutorial_OnTongueStepOver();
    }

    public void OnBag()
    {
        // Bag and pause are refused once the game is over; the action buttons have no such check.
        if (GameData.Instance().gRunningData.gameOver)
        {
            return;
        }
        GameInstance.Instance().PlayBtnSound();
        int tipId = GameInstance.Instance().BackpackMgr.GetPerfectTipId();
        GameInstance.Instance().OnDepotShow(tipId);
        GameInstance.Instance().Tutorial_OnBagStepOver();
    }

    public void OnPuase()
    {
        if (GameData.Instance().gRunningData.gameOver)
        {
            return;
        }
        GameInstance.Instance().PlayBtnSound();
        GameInstance.Instance().OnPausePanelShow(pausePanelMgr);

    }

    public void OnPower()
    {
        GameInstance.Instance().PlayBtnSound();
        bullPlayerController.OnWeapAttack();
        GameInstance.Instance().Tutorial_OnUseWeaponStepOver();
    }

    public void OnFood()
    {
        // Unlike the other buttons, eating plays no click sound here.
        bullPlayerController.OnFood();
        GameInstance.Instance().Tutorial_EatHamburgerStepOver();
    }

    public void OnShop_Food()
    {
        GameInstance.Instance().PlayBtnSound();
        GameInstance.Instance().OnShopShow_Hamburger();
    }
    public void OnTounge()
    {
        // Same action as OnTongue, but reports no tutorial step.
        GameInstance.Instance().PlayBtnSound();
        bullPlayerController.OnTongue();
    }

    public void OnLvTaskShow()
    {
        GameInstance.Instance().PlayBtnSound();
        GameInstance.Instance().OnLvTaskPanelShow(lvTaskPanelMgr, true);
    }

    public void OnResetPosition()
    {
        GameInstance.Instance().PlayBtnSound();
        GameInstance.Instance().OnBack();
        bullPlayerController.OnResetPosition();
    }
    public void OnHelp()
    {
        GameInstance.Instance().PlayBtnSound();

        helpPanelMgr.OnShow();
        // The hide callback is set after OnShow and replaced on each open; when the panel hides,
        // the platform feature view is shown.
        helpPanelMgr.delegate_Hide = OnHelpPanelHide;
    }

    void OnHelpPanelHide()
    {
        Platform.ShowFeatureView();
    }
    #endregion
    #region other
    public void OnBackTest()
    {
        GameInstance.Instance().OnBack();
    }

    public void InitHideManager()
    {
        // Initialises the HideManager on this object and the one on the level editor's object, so
        // both must exist.
        gameObject.GetComponent<HideManager>().Init();

        lvEditor.gameObject.GetComponent<HideManager>().Init();
    }
    #endregion
}
