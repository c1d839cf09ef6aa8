using UnityEngine;

/// <summary>
/// The menu's diary list: its DiaryItemContent rows (one per story level) sit in the scene.
/// </summary>
public class NewDiaryPanelManager : ScrollAnimationPanel
{
    public DiaryItemContent[] items;

    public override void UpdateUI()
    {
        DiaryManager diaryMgr = GameInstance.Instance().DiaryMgr;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].UpdateUI(diaryMgr.GetDiary(i), this);
        }
    }

    public void UnlockNewDiary(Diary diary)
    {
        GameInstance.Instance().DiaryMgr.UnlockNewDiary(diary);
        UpdateUI();
    }
}
