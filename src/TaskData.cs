/*
 * Holds one task definition row plus three static tables read from text resources under Datas/.
 * Each loader parses a fixed number of rows from offset 0 with ParseData.ParseObjects: 60
 * challenge rows, 9 daily rows and 12 level rows, matching the sizes the task managers index.
 * LoadData must run before any task manager is constructed.
 */
using UnityEngine;

public class TaskData
{
	public static TaskData[] challengeTaskDatas;
	public static TaskData[] dailyTaskDatas;
	public static TaskData[] lvTaskDatas;
	
	public int m_Id;
	public string m_Title;
	public string m_Dsp;
	public int m_Target;
	public int m_Exp;
	public int m_Hunger;
	public int m_Hp;
	public int m_Coin;
	public int m_Type;

	public static void LoadData()
	{
		LoadChallengeTaskData();
		LoadDailyTaskData();
		LoadLvTaskData();
	}

	public static void LoadChallengeTaskData()
	{
		int len = 60;
		challengeTaskDatas = new TaskData[len];
		string[] strs = TxtReadUtil.ReadFromFileInResources("Datas/ChallengeTaskData");
		TaskData parser = new TaskData();
		object[] objs = ParseData.ParseObjects(parser.GetType(), strs, 0, len);
		// Only the parsed objects are copied, so any slots beyond objs.Length stay null.
		for (int i = 0; i < objs.Length; i++)
		{
			challengeTaskDatas[i] = (TaskData)objs[i];
		}
	}

	public static void LoadDailyTaskData()
	{
		int len = 9;
		dailyTaskDatas = new TaskData[len];
		string[] strs = TxtReadUtil.ReadFromFileInResources("Datas/DailyTaskData");
		TaskData parser = new TaskData();
		object[] objs = ParseData.ParseObjects(parser.GetType(), strs, 0, len);
		for (int i = 0; i < objs.Length; i++)
		{
			dailyTaskDatas[i] = (TaskData)objs[i];
		}
	}

	public static void LoadLvTaskData()
	{
		int len = 12;
		lvTaskDatas = new TaskData[len];
		string[] strs = TxtReadUtil.ReadFromFileInResources("Datas/LvTaskData");
		TaskData parser = new TaskData();
		object[] objs = ParseData.ParseObjects(parser.GetType(), strs, 0, len);
		for (int i = 0; i < objs.Length; i++)
		{
			lvTaskDatas[i] = (TaskData)objs[i];
		}
	}

}
