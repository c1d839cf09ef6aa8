using UnityEngine;

/// <summary>
/// The end of an endless run: days lived, aliens killed and challenge tasks finished.
/// </summary>
public class EndlessResultManagerPanel : AnimationPanel
{
    public UILabel title_Label;
    public UILabel day_Label;
    public UILabel kill_Label;
    public UILabel task_Label;

    public override void _UpdateUI()
    {
        GRunningData rData = GameData.Instance().gRunningData;
        title_Label.text = "GAME OVER";
        day_Label.text = "Days " + rData.dayTimes;
        kill_Label.text = "Kills " + rData.killAlienNum;
        task_Label.text = "Tasks " + rData.finishedTaskNum;
    }

    public void OnRestart()
    {
        GameInstance.Instance().PlayBtnSound();
        GameInstance.Instance().OnStartEndless();
    }
}
