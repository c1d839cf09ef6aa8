using UnityEngine;

/// <summary>
/// The story levels from Datas/DiaryData, index = id (0 is the tutorial), with their records kept
/// in the save (GameData depotData.diaryRecords).
/// </summary>
public class DiaryManager
{
    public const int DIARY_NUM = 12;
    /// Reward id that pays gems instead of a weapon part.
    public const int GEM_REWARD_ID = 100;

    public Diary[] diaries;

    public DiaryManager()
    {
        string[] strs = TxtReadUtil.ReadFromFileInResources("Datas/DiaryData");
        object[] objs = ParseData.ParseObjects(typeof(DiaryData), strs, 0, DIARY_NUM);
        var depot = GameData.Instance().depotData;
        if (depot.diaryRecords == null || depot.diaryRecords.Length != DIARY_NUM)
        {
            depot.diaryRecords = new DiaryRecord[DIARY_NUM];
        }
        diaries = new Diary[DIARY_NUM];
        for (int i = 0; i < DIARY_NUM; i++)
        {
            if (depot.diaryRecords[i] == null)
            {
                depot.diaryRecords[i] = new DiaryRecord();
            }
            diaries[i] = new Diary((DiaryData)objs[i], depot.diaryRecords[i], this);
        }
    }

    public Diary GetDiary(int id)
    {
        return diaries[id];
    }

    /// <summary>The tutorial, a passed or bought diary, or the one after a passed diary.</summary>
    public bool IsCanPlayDiary(Diary diary)
    {
        int id = diary.Id;
        return id == 0 || diary.IsPass || diary.IsUnlock || diaries[id - 1].IsPass;
    }

    public bool IsLastDiary(Diary diary)
    {
        return diary.Id == DIARY_NUM - 1;
    }

    /// <summary>
    /// Buys a locked diary: spends its gem cost and saves when the gems suffice; otherwise
    /// nothing changes.
    /// </summary>
    public void UnlockNewDiary(Diary diary)
    {
        var permanent = GameData.Instance().permanentData;
        if (IsCanPlayDiary(diary) || permanent.gemNum < diary.GemCost)
        {
            return;
        }
        permanent.AddGemNum(-diary.GemCost);
        diary.Record.m_Unlock = true;
        GameData.Instance().Save();
    }

    /// <summary>
    /// Stars of a won level by the time left: one for passing, two with a third of the time
    /// left, three with two thirds.
    /// </summary>
    public static int GetStarNum(Diary diary, int timeLeft)
    {
        if (timeLeft * 3 >= diary.TaskTime * 2)
        {
            return 3;
        }
        return timeLeft * 3 >= diary.TaskTime ? 2 : 1;
    }

    /// <summary>
    /// Records a won level (the best score is kept with its run, stars never drop) and pays the
    /// parts the stars earn: part 1 always, part 2 from 2 stars, part 3 at 3 stars. Returns the stars.
    /// </summary>
    public int PassDiary(int id, int score, int killAlienNum, int finishTaskNum, int hurt, int timeLeft)
    {
        Diary diary = diaries[id];
        DiaryRecord record = diary.Record;
        int starNum = GetStarNum(diary, timeLeft);
        if (!record.m_Pass || score >= record.m_Score)
        {
            record.m_Score = score;
            record.m_KillAlienNum = killAlienNum;
            record.m_FinishTaskNum = finishTaskNum;
            record.m_Hurt = hurt;
            record.m_TimeLeft = timeLeft;
        }
        record.m_Pass = true;
        record.m_StarNum = Mathf.Max(record.m_StarNum, starNum);

        PayParts(diary.Parts1Id, diary.Parts1IdNum);
        if (starNum > 1)
        {
            PayParts(diary.Parts2Id, diary.Parts2IdNum);
        }
        if (starNum > 2)
        {
            PayParts(diary.Parts3Id, diary.Parts3IdNum);
        }
        return starNum;
    }

    void PayParts(int id, int num)
    {
        if (id == GEM_REWARD_ID)
        {
            GameData.Instance().permanentData.AddGemNum(num);
        }
        else
        {
            GameData.Instance().depotData.Add_Parts_Num(id, num);
        }
    }
}
