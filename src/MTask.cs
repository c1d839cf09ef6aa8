/*
 * Pairs a task's fixed TaskData (title, rewards, target) with its changing TaskRecord (count,
 * completed and rewarded flags). AddNum and SetNum cap the count at the data target and mark the
 * task completed. CheckLvTargetCompleted instead tests lv_TargetNum, without capping the count or
 * setting the completed flag.
 */
using UnityEngine;

public class MTask
{
	public int m_Id;
	public int m_Lv; //  为扩展做准备  为了 挑战任务中随三个level  新增level概念
	TaskRecord m_Record;
	TaskData m_data;

	/// <summary>
	/// This is set by LvTaskManager.StartLvTask and read only by CheckLvTargetCompleted.
	/// </summary>
	public int lv_TargetNum;

	public MTask(int id, int lv, TaskRecord record, TaskData data)
	{
		m_Id = id;
		m_Lv = lv;
		m_Record = record;
		m_data = data;
	}

	public TaskRecord M_Record
	{
		get { return m_Record; }
		set { m_Record = value; }
	}

	public string Title
	{
		get { return m_data.m_Title; }
	}
	public string Dsp
	{
		get { return m_data.m_Dsp; }
	}

	public int AddExp
	{
		get { return m_data.m_Exp; }
	}
	public int AddHP
	{
		get { return m_data.m_Hp; }
	}
	public int AddHunger
	{
		get { return m_data.m_Hunger; }
	}
	public int AddCoin
	{
		get { return m_data.m_Coin; }
	}

	public int TargetNum
	{
		get { return m_data.m_Target; }
	}
	public int CurNum
	{
		get { return m_Record.m_Num; }
	}

	public float Progress
	{
		// Float division, so CurNum 3 against a target of 4 gives 0.75. A TargetNum of 0 yields
		// Infinity or NaN.
		get { return (float)CurNum/(float)TargetNum; }
	}	

	public bool IsCompleted
	{
		get { return m_Record.m_Completed; }
	}
	public bool IsReward
	{
		get { return m_Record.m_Reward; }
	}
	
	public void AddNum(int addNum)
	{
		m_Record.m_Num += addNum;
		// With a target of 5, a count of 3 plus 4 reaches 7, so the task is marked completed and
		// the count is set to 5. Only Init clears the completed flag.
		if (m_Record.m_Num >= m_data.m_Target)
		{			
			m_Record.m_Completed = true;
			m_Record.m_Num = m_data.m_Target;
		}
	}
	public void SetNum(int num)
	{
		m_Record.m_Num = num;
		if (m_Record.m_Num >= m_data.m_Target)
		{			
			m_Record.m_Completed = true;
			m_Record.m_Num = m_data.m_Target;
		}
	}
	public void OnReward()
	{
		m_Record.m_Reward = true;
	}

	public void Init()
	{
		m_Record.Init();
	}

	public bool CheckLvTargetCompleted(int addNum)
	{
		m_Record.m_Num += addNum;
		return m_Record.m_Num >= lv_TargetNum;
	}

}
