using UnityEngine;

/// <summary>
/// The menu's own widgets: the achievement and daily task tips (shown while something can be
/// claimed), the selected bull's price, and the buttons that open the menu's panels.
/// </summary>
public class MenuPanelManager : MonoBehaviour
{
    private static MenuPanelManager m_Instance;

    public static MenuPanelManager Instance()
    {
        return m_Instance;
    }

    /// Price of each bull on the carousel; 0 is owned from the start.
    public static readonly int[] BULL_PRICES = new int[] { 0, 20000, 50000 };

    public UISprite achTip_Sprite;
    public UISprite dailyTip_Sprite;
    // The achievement and daily task buttons pulse while their tips show.
    public AnimationBtn achAnimationBtn;
    public AnimationBtn dailyAnimationBtn;
    public UILabel bullPrice_Label;
    // The menu's diary list (story levels).
    public NewDiaryPanelManager newDiaryPanelMgr;

    void Awake()
    {
        m_Instance = this;
    }

    void Start()
    {
        UpdateUI_AchTip();
        UpdateUI_DailyTip();
        UpdateUI_BullPrice();
    }

    // The menu's achievement and diary buttons.
    public void OnAchievement()
    {
        GameInstance.Instance().PlayBtnSound();
        GameInstance.Instance().AchPanelMgr.OnShow();
    }

    public void OnDiary()
    {
        GameInstance.Instance().PlayBtnSound();
        newDiaryPanelMgr.OnShow();
    }

    // The menu's daily bonus, daily task and slot buttons.
    public void OnDailyBonus()
    {
        GameInstance.Instance().PlayBtnSound();
        ResourceMgr.Instance().dailyBonusPanel_GameObject.GetComponent<DailyBonusPanelManager>().OnShow();
    }

    public void OnDailyTask()
    {
        GameInstance.Instance().PlayBtnSound();
        // opens on the first row to claim, at the top when there is none
        int id = GameInstance.Instance().TaskMgr.dailyTaskMgr.GetFirstRewardTaskId();
        ResourceMgr.Instance().dailyTaskPanel_GameObject.GetComponent<DailyTaskPanelManager>().OnShow(Mathf.Max(id, 0));
    }

    public void OnSlot()
    {
        GameInstance.Instance().PlayBtnSound();
        ResourceMgr.Instance().slotPanel_GameObject.GetComponent<SlotPanelManager>().OnShow();
    }

    public void UpdateUI_AchTip()
    {
        UpdateUI_Tip(achTip_Sprite, achAnimationBtn, GameInstance.Instance().AchMgr.HaveReward());
    }

    public void UpdateUI_DailyTip()
    {
        UpdateUI_Tip(dailyTip_Sprite, dailyAnimationBtn, GameInstance.Instance().TaskMgr.dailyTaskMgr.HaveRewardTaskItem());
    }

    private void UpdateUI_Tip(UISprite tip, AnimationBtn btn, bool show)
    {
        M3DUtil.SetItemVisible(tip, show, true);
        if (show)
        {
            btn.StartAnimation();
        }
        else
        {
            btn.EndAnimation();
        }
    }

    public void UpdateUI_BullPrice()
    {
        int price = BULL_PRICES[GameData.Instance().depotData.lastSelectedBullId];
        bullPrice_Label.text = price == 0 ? "OWNED" : price.ToString();
    }
}
