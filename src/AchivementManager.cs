using UnityEngine;

/// <summary>
/// The achievements from Datas/AchivementData, index = id, with their records kept in the save
/// (GameData depotData.achRecords).
/// </summary>
public class AchivementManager
{
    public const int ACH_NUM = 20;

    public Achivement[] achs;

    public AchivementManager()
    {
        string[] strs = TxtReadUtil.ReadFromFileInResources("Datas/AchivementData");
        object[] objs = ParseData.ParseObjects(typeof(AchivementData), strs, 0, ACH_NUM);
        var depot = GameData.Instance().depotData;
        if (depot.achRecords == null || depot.achRecords.Length != ACH_NUM)
        {
            depot.achRecords = new AchRecord[ACH_NUM];
        }
        achs = new Achivement[ACH_NUM];
        for (int i = 0; i < ACH_NUM; i++)
        {
            if (depot.achRecords[i] == null)
            {
                depot.achRecords[i] = new AchRecord();
            }
            achs[i] = new Achivement((AchivementData)objs[i], depot.achRecords[i]);
        }
    }

    /// <summary>Play reports num more of what achievement id counts.</summary>
    public void CheckNewUnlock(int id, int num)
    {
        Achivement ach = achs[id];
        if (ach.AddNum(num))
        {
            DebuggerUtil.Log(" ach unlock id=" + id + " lv=" + ach.Lv);
        }
    }

    /// <summary>True when some achievement has a reward to claim (the menu's tip).</summary>
    public bool HaveReward()
    {
        for (int i = 0; i < achs.Length; i++)
        {
            if (achs[i].HaveReward)
            {
                return true;
            }
        }
        return false;
    }
}
