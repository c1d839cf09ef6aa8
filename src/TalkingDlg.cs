using UnityEngine;

/// <summary>
/// The bull's speech bubble in play: ShowOuter(id) shows one of the lines of a game event; while
/// nothing is said for SELF_INTERVAL of play the bull says its own next line (GetSelfTalking).
/// Each line stays SHOW_TIME.
/// </summary>
public class TalkingDlg : MonoBehaviour
{
    public const float SHOW_TIME = 3f;
    public const float SELF_INTERVAL = 20f;

    public UILabel talk_Label;

    private float m_LeftTime;
    private float m_SilentTime;

    public void Init()
    {
        m_LeftTime = 0;
        m_SilentTime = 0;
        M3DUtil.SetItemVisible(talk_Label, false, true);
    }

    public void ShowOuter(int id)
    {
        Show(TalkingManager.GetOuterTalking(id));
    }

    public void ShowSelf()
    {
        int bullId = GameData.Instance().depotData.lastSelectedBullId % TalkingManager.BULL_NUM;
        Show(TalkingManager.GetSelfTalking(bullId));
    }

    void Show(string text)
    {
        M3DUtil.SetItemVisible(talk_Label, true, true);
        talk_Label.text = text;
        m_LeftTime = SHOW_TIME;
        m_SilentTime = 0;
    }

    void Update()
    {
        if (GameInstance.Instance().IsPause() || GameData.Instance().gRunningData.gameOver)
        {
            return;
        }
        if (m_LeftTime > 0)
        {
            m_LeftTime -= Time.deltaTime;
            if (m_LeftTime <= 0)
            {
                M3DUtil.SetItemVisible(talk_Label, false, true);
            }
            return;
        }
        m_SilentTime += Time.deltaTime;
        if (m_SilentTime >= SELF_INTERVAL)
        {
            ShowSelf();
        }
    }
}
