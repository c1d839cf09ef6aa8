/*
 * Fills a scrolling panel with nine daily task rows under its grid and redraws them from the task
 * list.
 */
using UnityEngine;

public class DailyTaskPanelManager : ScrollAnimationPanel
{
    private DailyTaskManager dailyTaskMgr;
    private DailyTaskItem[] m_dailyTaskItem;
    void Start()
    {
    }

    public override void UpdateUI()
    {
        for(int i =0; i < m_dailyTaskItem.Length;i ++)
        {
            m_dailyTaskItem[i].UpdateUI(dailyTaskMgr.tasks[i]);
        }
    }

    public void InitItems(DailyTaskManager dailyTaskMgr, GameObject item_Prefab)
    {
        this.dailyTaskMgr = dailyTaskMgr;

        // The rows start inactive. InitItems must run before UpdateUI, which pairs row i with
        // tasks[i] and so needs at least nine tasks.
        m_dailyTaskItem = new DailyTaskItem[9];
        for (int i = 0; i < 9; i++) 
        {
            GameObject item_go = Instantiate(item_Prefab) as GameObject;
            item_go.SetActiveRecursively(false);

            m_dailyTaskItem[i] = item_go.GetComponent<DailyTaskItem>();
            item_go.transform.parent = uIGrid.transform;
            M3DUtil.InitLocalTf(item_go.transform);
        }
    }

}
