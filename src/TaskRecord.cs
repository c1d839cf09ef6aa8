using System;

/// <summary>
/// Stores one task's saved progress. The parameterless constructor leaves every field at its
/// default value, while the (id, lv) constructor also clears progress through Init.
/// </summary>
[Serializable]
public class TaskRecord
{
	public int m_Id;
	public int m_Lv;
	public int m_Num;
	public bool m_Completed;
	public bool m_Reward;
	public TaskRecord()
	{}
	public TaskRecord(int id, int lv)
    {
        m_Id = id;
        m_Lv = lv;
        Init();
    }
    /// <summary>
    /// Resets progress and flags but keeps m_Id and m_Lv.
    /// </summary>
    public void Init()
    {
        m_Num = 0;
        m_Completed = false;
        m_Reward = false;
    }
}
