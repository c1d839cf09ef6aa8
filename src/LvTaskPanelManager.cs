using UnityEngine;

/// <summary>
/// The story level's task: "Mission", what to do and the time for it. OnShowOver_Delegate runs once
/// the show animation is over (the tutorial starts from there).
/// </summary>
public class LvTaskPanelManager : AnimationPanel
{
    public delegate void Delegate_ShowOver();

    public Delegate_ShowOver OnShowOver_Delegate;

    public UILabel title_Label;
    public UILabel dsp_Label;
    public UILabel time_Label;

    public override void _UpdateUI()
    {
        Diary diary = GameInstance.Instance().DiaryMgr.GetDiary(GameData.Instance().depotData.lastPlayDiaryId);
        MTask task = GameInstance.Instance().TaskMgr.lvTaskMgr.CurTask;
        title_Label.text = "Mission";
        dsp_Label.text = task.Dsp.Replace("[num]", task.lv_TargetNum.ToString());
        time_Label.text = GameInstance.Instance().IsTutorialLv() ? "No time limit" : "Time: " + MathUtil.GetTimeString_ms(diary.TaskTime);
    }

    public override void _OnShowOver()
    {
        if (OnShowOver_Delegate != null)
        {
            OnShowOver_Delegate();
        }
    }
}
