using UnityEngine;

/// <summary>
/// The play HUD: HP and hunger, the day and its progress (endless), the time left (story), the
/// role's level bar, the hamburger count and the task panel (cTaskPanelMgr).
/// </summary>
public class PlayPanel : MonoBehaviour
{
    /// Level bar fill per second while it animates.
    public const float LV_ANIMATION_SPEED = 1f;

    private static PlayPanel m_Instance;

    public static PlayPanel Instance()
    {
        return m_Instance;
    }

    public CTaskPanelManager cTaskPanelMgr;

    public UISlider hp_Slider;
    public UILabel hp_Label;
    public UISlider hunger_Slider;
    public UILabel hunger_Label;
    public UILabel day_Label;
    public UISlider dayProgress_Slider;
    public UILabel time_Label;
    public UILabel lv_Label;
    public UISlider lvProgress_Slider;
    public UILabel hamburger_Label;

    // level bar animation: m_LvAnimPos runs from 0 to m_LvAnimLength
    private bool m_LvAnimating;
    private float m_LvAnimStart;
    private float m_LvAnimLength;
    private float m_LvAnimPos;
    private int m_LvAnimLv;

    void Awake()
    {
        m_Instance = this;
    }

    void Start()
    {
        UpdateUI();
        bool story = GameState.Instance().M_SceneState == SceneState.STORY;
        M3DUtil.SetItemVisible(day_Label, !story, true);
        M3DUtil.SetItemVisible(dayProgress_Slider, !story, true);
        M3DUtil.SetItemVisible(time_Label, story && !GameInstance.Instance().IsTutorialLv(), true);
    }

    void Update()
    {
        if (!m_LvAnimating)
        {
            return;
        }
        m_LvAnimPos = Mathf.Min(m_LvAnimLength, m_LvAnimPos + Time.deltaTime * LV_ANIMATION_SPEED);
        float p = m_LvAnimStart + m_LvAnimPos;
        int lv = m_LvAnimLv + (int)p;
        lvProgress_Slider.value = p - (int)p;
        lv_Label.text = "Lv " + lv;
        if (m_LvAnimPos >= m_LvAnimLength)
        {
            m_LvAnimating = false;
            UpdateUI_Lv();
        }
    }

    /// Everything the HUD shows, from the save and the running data.
    public void UpdateUI()
    {
        GRunningData rData = GameData.Instance().gRunningData;
        UpdateUI_HpAndHunger();
        UpdateUI_DayTimes(rData.dayTimes);
        UpdateDayUI_TimesProgress(rData.GetOneDayPlayPrecent());
        if (!m_LvAnimating)
        {
            UpdateUI_Lv();
        }
        UpdateUI_Task();
        HideRewardedTask();
    }

    /// After a challenge task's reward (RewardDelay refreshes the HUD) its panel slides out;
    /// MoveFinished then draws the next task.
    void HideRewardedTask()
    {
        MTask task = GameInstance.Instance().TaskMgr.challengeTaskMgr.CurTask;
        if (GameState.Instance().M_SceneState == SceneState.ENDLESS && task != null && task.IsCompleted)
        {
            cTaskPanelMgr.StartMove_Hide();
        }
    }

    void UpdateUI_Lv()
    {
        lv_Label.text = "Lv " + GameData.Instance().depotData.dataRole.lv;
        lvProgress_Slider.value = GameData.Instance().depotData.dataRole.GetLvProgress();
    }

    /// The challenge task in endless mode; the level task in story mode (once started).
    public void UpdateUI_Task()
    {
        TaskManager taskMgr = GameInstance.Instance().TaskMgr;
        if (GameState.Instance().M_SceneState == SceneState.STORY)
        {
            if (taskMgr.lvTaskMgr.CurTask != null)
            {
                cTaskPanelMgr.UpdateUI(null);
            }
        }
        else if (taskMgr.challengeTaskMgr.CurTask != null)
        {
            cTaskPanelMgr.UpdateUI(taskMgr.challengeTaskMgr.CurTask);
        }
    }

    public void UpdateUI_HpAndHunger()
    {
        GRunningData rData = GameData.Instance().gRunningData;
        hp_Slider.value = rData.hpPercent;
        hp_Label.text = "HP " + Mathf.CeilToInt(rData.hpPercent * 100 - 0.001f) + "%";
        hunger_Slider.value = rData.hungerPercent;
        hunger_Label.text = "Hunger " + Mathf.CeilToInt(rData.hungerPercent * 100 - 0.001f) + "%";
        hamburger_Label.text = "x" + GameData.Instance().permanentData.hamburger;
    }

    public void UpdateUI_DayTimes(int dayTimes)
    {
        day_Label.text = "Day " + dayTimes;
    }

    public void UpdateDayUI_TimesProgress(float percent)
    {
        dayProgress_Slider.value = percent;
    }

    public void UpdateUI_TimeLabel(string str)
    {
        time_Label.text = str;
    }

    /// Fills the level bar from the old level and progress to the new ones, wrapping at each level.
    public void Start_Lv_Animation(float oriProgress, float curProgress, int oriLv, int curLv)
    {
        m_LvAnimStart = oriProgress;
        m_LvAnimLength = curLv - oriLv + curProgress - oriProgress;
        m_LvAnimPos = 0;
        m_LvAnimLv = oriLv;
        m_LvAnimating = true;
    }
}
