using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

/// <summary>
/// The save (one serialisable class per data group) and the running data of the session.
/// Load reads the save once; later calls keep the data in memory.
/// </summary>
public class GameData
{
    // Endless mode: the tip to go on shows when this day is reached.
    public const int LevelDayTimes = 3;
    // Seconds of one game day.
    public const float OneDayTime = 60f;
    // Percent (0..1) lost each second: hunger always, HP once hunger is empty.
    public const float PER_SECOND_LOSS_HUNGER = 1f / 300f;
    public const float PER_SECOND_LOSS_HP = 1f / 60f;

    const string FILE_NAME = "save.json";

    private static GameData m_Instance;

    public PermanentData permanentData = new PermanentData();
    public DepotData depotData = new DepotData();
    public SettingData settingData = new SettingData();

    [JsonIgnore]
    public GRunningData gRunningData = new GRunningData();
    // Set by Load when this start is on a new calendar day.
    [JsonIgnore]
    public bool isNewDay;

    static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

    public static GameData Instance()
    {
        return Load();
    }

    static string FilePath()
    {
        return Path.Combine(Application.persistentDataPath, FILE_NAME);
    }

    public static GameData Load()
    {
        if (m_Instance == null)
        {
            string path = FilePath();
            m_Instance = File.Exists(path)
                ? JsonSerializer.Deserialize<GameData>(File.ReadAllText(path), options)
                : new GameData();
            m_Instance.CheckNewDay(DateTime.Now.ToString("yyyy-MM-dd"));
        }
        return m_Instance;
    }

    public void Save()
    {
        File.WriteAllText(FilePath(), JsonSerializer.Serialize(this, options));
    }

    /// <summary>
    /// A new calendar day counts one more bonus day, opens today's bonus and clears the daily
    /// task records (DailyTaskManager.InitRecord, called by GameInstance on isNewDay).
    /// </summary>
    public void CheckNewDay(string today)
    {
        isNewDay = permanentData.lastDay != today;
        if (isNewDay)
        {
            permanentData.lastDay = today;
            permanentData.dailyBonusDays++;
            permanentData.isDailyBonused = false;
        }
    }

    /// <summary>
    /// The saved challenge task record when it is not finished, else null.
    /// </summary>
    public TaskRecord GetCurTaskRecord()
    {
        TaskRecord record = depotData.curTaskRecord;
        return record != null && !record.m_Completed ? record : null;
    }
}

[Serializable]
public class PermanentData
{
    public int coinNum;
    public int gemNum;
    public int hamburger = 3;
    public int dailyBonusDays;
    public bool isDailyBonused;
    public int dailyBonusTimes;
    // The calendar day of the last start, "yyyy-MM-dd".
    public string lastDay = "";

    public void AddCoinNum(int num)
    {
        coinNum += num;
        CountEarned(18, num);
    }

    public void AddGemNum(int num)
    {
        gemNum += num;
        CountEarned(13, num);
    }

    // Earned coins and gems count for their achievements, whose rows are redrawn; spending counts nothing.
    static void CountEarned(int achId, int num)
    {
        if (num > 0)
        {
            GameInstance.Instance().AchMgr.CheckNewUnlock(achId, num);
            GameInstance.Instance().AchPanelMgr.UpdateUI_AchItem_CoinAndGem();
        }
    }
}

[Serializable]
public class DepotData
{
    public const int PARTS_NUM = 20;

    public int lastPlayDiaryId;
    public int lastSelectedBullId;
    public int equipedWeaponId = BullPlayerController.NO_WEAPON;
    public DataRole dataRole = new DataRole();
    // Count of each weapon part by part id.
    public int[] parts = new int[PARTS_NUM];
    public TaskRecord[] dailyTaskRecords;
    // The challenge task being played, restored by the next endless start.
    public TaskRecord curTaskRecord;
    // Achievement and diary records, made by AchivementManager / DiaryManager.
    public AchRecord[] achRecords;
    public DiaryRecord[] diaryRecords;

    public DepotData()
    {
        dailyTaskRecords = new TaskRecord[DailyTaskManager.TASK_NUM];
        for (int i = 0; i < dailyTaskRecords.Length; i++)
        {
            dailyTaskRecords[i] = new TaskRecord(i, 0);
        }
    }

    public TaskRecord GetData_DailyTask(int i)
    {
        return dailyTaskRecords[i];
    }

    // Adds nums[i] parts of part id i.
    public void Add_Parts(int[] nums)
    {
        for (int i = 0; i < nums.Length; i++)
        {
            Add_Parts_Num(i, nums[i]);
        }
    }

    // Parts count for achievement 10, each weapon they complete (build) for its daily task.
    public void Add_Parts_Num(int id, int num)
    {
        parts[id] += num;
        GameInstance gi = GameInstance.Instance();
        gi.AchMgr.CheckNewUnlock(10, num);
        foreach (Weapon weapon in gi.BackpackMgr.weapons)
        {
            if (weapon.PartsId == id && weapon.IsHave && parts[id] - num < weapon.PartsNum)
            {
                gi.TaskMgr.dailyTaskMgr.CheckTaskProgress(DTVisitId.EQUIPMENT_UPGRADE, 1);
            }
        }
    }
}

[Serializable]
public class DataRole
{
    public int lv = 1;
    public int exp;

    // Exp needed to go from level lv to the next.
    public int GetLvUpExp()
    {
        return lv * 100;
    }

    /// <summary>
    /// Adds exp and levels up while it is enough; true when the level went up.
    /// </summary>
    public bool AddExp(int num)
    {
        bool lvUp = false;
        exp += num;
        while (exp >= GetLvUpExp())
        {
            exp -= GetLvUpExp();
            lv++;
            lvUp = true;
            GameInstance.Instance().AchMgr.CheckNewUnlock(19, 1);
        }
        return lvUp;
    }

    public float GetLvProgress()
    {
        return (float)exp / GetLvUpExp();
    }
}

[Serializable]
public class SettingData
{
    // Counter of the bull's own talk lines (TalkingManager.GetSelfTalking).
    public int talkingId;
    public bool tutorial_Weapon_Over;
}
