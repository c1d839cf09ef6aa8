using UnityEngine;

/// <summary>
/// The story level's result: complete (score and stars) or failed with its reason.
/// </summary>
public class S_VictoryPanelManager : AnimationPanel
{
    public const int FAILTYPE_NONE = 0;
    public const int FAILTYPE_TIMEOUT = 1;
    public const int FAILTYPE_DIED = 2;

    public UILabel result_Label;
    public UILabel reason_Label;
    public UILabel score_Label;
    public UISprite[] star_Sprites;

    private GameResultState m_State;
    private int m_FailType;
    private int m_Score;
    private int m_Stars;

    /// Sets what the panel tells and shows it.
    public void ShowResult(GameResultState state, int failType, int score, int stars)
    {
        m_State = state;
        m_FailType = failType;
        m_Score = score;
        m_Stars = stars;
        OnShow();
    }

    public override void _UpdateUI()
    {
        bool victory = m_State == GameResultState.VICTORY;
        result_Label.text = victory ? "MISSION COMPLETE" : "MISSION FAILED";
        reason_Label.text = GetReason(m_FailType);
        score_Label.text = victory ? "Score " + m_Score : "";
        for (int i = 0; i < star_Sprites.Length; i++)
        {
            M3DUtil.SetItemVisible(star_Sprites[i], victory && i < m_Stars, true);
        }
    }

    public static string GetReason(int failType)
    {
        switch (failType)
        {
            case FAILTYPE_TIMEOUT:
                return "Time is up";
            case FAILTYPE_DIED:
                return "The bull died";
            default:
                return "";
        }
    }

    public void OnRetry()
    {
        GameInstance.Instance().PlayBtnSound();
        GameInstance.Instance().OnRestart();
    }

    // The diary list, to pick the next level.
    public void OnDiary()
    {
        GameInstance.Instance().PlayBtnSound();
        ResourceMgr.Instance().diaryPanel_GameObject.GetComponent<DiaryPanelManager>().OnShow(GameData.Instance().depotData.lastPlayDiaryId);
    }

    // The backpack from the result panel; closing it shows the feature view.
    public void OnBag()
    {
        GameInstance.Instance().PlayBtnSound();
        ResourceMgr.Instance().backpackPanel_GameObject.GetComponent<BackpackPanelManager>().OpenOnFailedPanel = true;
        GameInstance.Instance().OnDepotShow(GameInstance.Instance().BackpackMgr.GetPerfectTipId());
    }
}
