using UnityEngine;

/// <summary>
/// One row of Datas/DiaryData: a story level with its level task (id, target, time in seconds),
/// unlock price in gems and three rewards (part id, or 100 for gems, and a count).
/// </summary>
public class DiaryData
{
    public int m_Id;
    public string m_Title;
    public string m_Dsp;
    public string m_TimeLineDsp;
    public int m_TaskId;
    public int m_TaskNum;
    public int m_TaskTime;
    public int m_GemCost;
    public int m_Parts1Id;
    public int m_Parts1IdNum;
    public int m_Parts2Id;
    public int m_Parts2IdNum;
    public int m_Parts3Id;
    public int m_Parts3IdNum;
}

/// <summary>
/// The saved result of one diary: its best run and whether it was bought with gems.
/// </summary>
public class DiaryRecord
{
    public bool m_Pass;
    public int m_Score;
    public int m_KillAlienNum;
    public int m_FinishTaskNum;
    public int m_Hurt;
    public int m_TimeLeft;
    public int m_StarNum;
    public bool m_Unlock;
}

/// <summary>
/// A story level as the diary rows show it.
/// </summary>
public class Diary
{
    DiaryData m_Data;
    DiaryRecord m_Record;
    DiaryManager m_Mgr;

    public Diary(DiaryData data, DiaryRecord record, DiaryManager mgr)
    {
        m_Data = data;
        m_Record = record;
        m_Mgr = mgr;
    }

    public DiaryRecord Record { get { return m_Record; } }

    public int Id { get { return m_Data.m_Id; } }
    public string Title { get { return m_Data.m_Title; } }
    public string Dsp { get { return m_Data.m_Dsp; } }
    public string TimeLineDsp { get { return m_Data.m_TimeLineDsp; } }
    public int TaskId { get { return m_Data.m_TaskId; } }
    public int TaskNum { get { return m_Data.m_TaskNum; } }
    public int TaskTime { get { return m_Data.m_TaskTime; } }
    public int GemCost { get { return m_Data.m_GemCost; } }

    public int Parts1Id { get { return m_Data.m_Parts1Id; } }
    public int Parts1IdNum { get { return m_Data.m_Parts1IdNum; } }
    public int Parts2Id { get { return m_Data.m_Parts2Id; } }
    public int Parts2IdNum { get { return m_Data.m_Parts2IdNum; } }
    public int Parts3Id { get { return m_Data.m_Parts3Id; } }
    public int Parts3IdNum { get { return m_Data.m_Parts3IdNum; } }

    public bool IsPass { get { return m_Record.m_Pass; } }
    public bool IsUnlock { get { return m_Record.m_Unlock; } }
    public int Score { get { return m_Record.m_Score; } }
    public int KillAlieNum { get { return m_Record.m_KillAlienNum; } }
    public int FinishTaskNum { get { return m_Record.m_FinishTaskNum; } }
    public int Hurt { get { return m_Record.m_Hurt; } }
    public int TimeLeft { get { return m_Record.m_TimeLeft; } }
    public int StarNum { get { return m_Record.m_StarNum; } }

    public bool IsCanPlayDiary { get { return m_Mgr.IsCanPlayDiary(this); } }
    public bool IsLastDiary { get { return m_Mgr.IsLastDiary(this); } }
}
