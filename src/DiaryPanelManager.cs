/*
 * Builds one DiaryItem row per story level under the inherited uIGrid and refreshes them all from
 * DiaryManager. InitDiary must run before UpdateUI or UnlockNewDiary.
 */
using UnityEngine;

/// <summary>
/// The diary list made at start from UI/DiaryPanel: one DiaryItem row per story level.
/// </summary>
public class DiaryPanelManager : ScrollAnimationPanel
{
    private DiaryManager diaryMgr;
    private DiaryItem[] diaryItems;

    public void InitDiary(DiaryManager diaryMgr, GameObject diaryItem_Prefab)
    {
        this.diaryMgr = diaryMgr;
        diaryItems = new DiaryItem[DiaryManager.DIARY_NUM];
        for (int i = 0; i < diaryItems.Length; i++)
        {
            GameObject item = Instantiate(diaryItem_Prefab) as GameObject;
            // Rows start hidden; DiaryItem.UpdateUI gets the diary and this panel to fill them in.
            item.SetActiveRecursively(false);
            diaryItems[i] = item.GetComponent<DiaryItem>();
            item.transform.parent = uIGrid.transform;
            M3DUtil.InitLocalTf(item.transform);
        }
    }

    public override void UpdateUI()
    {
        for (int i = 0; i < diaryItems.Length; i++)
        {
            diaryItems[i].UpdateUI(diaryMgr.GetDiary(i), this);
        }
    }

    /// <summary>
    /// Refreshes every row after the purchase attempt, whether or not the gems sufficed.
    /// </summary>
    public void UnlockNewDiary(Diary diary)
    {
        diaryMgr.UnlockNewDiary(diary);
        UpdateUI();
    }
}
