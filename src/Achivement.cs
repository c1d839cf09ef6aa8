using UnityEngine;

/// <summary>
/// One row of Datas/AchivementData: three unlock thresholds (one per level) and the reward.
/// Reward id 101 pays coins, 100 gems; a box count above 0 adds a box holding the internal reward.
/// </summary>
public class AchivementData
{
    public int m_Id;
    public string m_Name;
    public string m_Dsp;
    public int m_Num1;
    public int m_Num2;
    public int m_Num3;
    public int m_RewardId;
    public int m_RewardNum;
    public int m_BoxNum;
    public int m_RewardInternalId;
    public int m_RewardInternalNum;
}

/// <summary>
/// The saved progress of one achievement.
/// </summary>
public class AchRecord
{
    public int m_CurNum;
    public int m_Lv;
    public bool m_Unlock;
    public bool m_Rewarded;
}

/// <summary>
/// An achievement with LV_NUM levels: progress counts up, reaching the level's threshold unlocks
/// it, claiming the reward moves it to the next level. The last level stays rewarded.
/// </summary>
public class Achivement
{
    public const int LV_NUM = 3;

    AchivementData m_Data;
    AchRecord m_Record;

    public Achivement(AchivementData data, AchRecord record)
    {
        m_Data = data;
        m_Record = record;
        CheckUnlock();
    }

    public int Id { get { return m_Data.m_Id; } }
    public string Name { get { return m_Data.m_Name; } }
    public string Dsp { get { return m_Data.m_Dsp; } }
    public int Lv { get { return m_Record.m_Lv; } }
    public int CurNum { get { return m_Record.m_CurNum; } }
    public bool IsUnlock { get { return m_Record.m_Unlock; } }
    public bool IsRewarded { get { return m_Record.m_Rewarded; } }

    public int RewardId { get { return m_Data.m_RewardId; } }
    public int RewardNum { get { return m_Data.m_RewardNum; } }
    public bool RewardBox { get { return m_Data.m_BoxNum > 0; } }
    public int BoxNum { get { return m_Data.m_BoxNum; } }
    public int RewardInternalId { get { return m_Data.m_RewardInternalId; } }
    public int RewardInternalNum { get { return m_Data.m_RewardInternalNum; } }

    /// <summary>The threshold of the current level.</summary>
    public int NextUnlockNum
    {
        get
        {
            switch (m_Record.m_Lv)
            {
                case 0: return m_Data.m_Num1;
                case 1: return m_Data.m_Num2;
                default: return m_Data.m_Num3;
            }
        }
    }

    /// <summary>True when a reward waits to be claimed.</summary>
    public bool HaveReward { get { return IsUnlock && !IsRewarded; } }

    public float GetPercent()
    {
        if (IsUnlock)
        {
            return 1f;
        }
        return Mathf.Clamp01((float)m_Record.m_CurNum / NextUnlockNum);
    }

    public string GetPercentStr()
    {
        return (int)(GetPercent() * 100) + "%";
    }

    /// <summary>Counts progress; true when this unlocks the current level.</summary>
    public bool AddNum(int num)
    {
        m_Record.m_CurNum += num;
        return CheckUnlock();
    }

    bool CheckUnlock()
    {
        if (m_Record.m_Unlock || m_Record.m_CurNum < NextUnlockNum)
        {
            return false;
        }
        m_Record.m_Unlock = true;
        return true;
    }

    /// <summary>
    /// The reward of the current level is paid: move to the next level (which may already be
    /// reached), or on the last level keep it rewarded.
    /// </summary>
    public void GetRewardOver()
    {
        if (!HaveReward)
        {
            return;
        }
        if (m_Record.m_Lv < LV_NUM - 1)
        {
            m_Record.m_Lv++;
            m_Record.m_Unlock = false;
            CheckUnlock();
        }
        else
        {
            m_Record.m_Rewarded = true;
        }
    }
}
