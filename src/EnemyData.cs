using System.Collections.Generic;

/// <summary>
/// An enemy kind at one level (Datas/EnemyData: id, lv, health, dropRateAdd): its full health and
/// the factor on the level's part drop rates.
/// </summary>
public class EnemyData
{
    public int id;
    public int lv;
    public float health;
    public float dropRateAdd;

    static List<EnemyData> m_Datas = new List<EnemyData>();

    public static void LoadData()
    {
        string[] lines = TxtReadUtil.ReadFromFileInResources("Datas/EnemyData");
        m_Datas.Clear();
        foreach (object obj in ParseData.ParseObjects(typeof(EnemyData), lines, 0, lines.Length))
        {
            m_Datas.Add((EnemyData)obj);
        }
    }

    public static EnemyData GetEnemyData(int id, int lv)
    {
        return m_Datas.Find(d => d.id == id && d.lv == lv);
    }
}
