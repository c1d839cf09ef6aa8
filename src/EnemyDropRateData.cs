using System;
using System.Globalization;

/// <summary>
/// Base drop rate of each weapon part for enemies of one level: row lv of Datas/EnemyDropRateData,
/// one rate (0..1) per part id.
/// </summary>
public class EnemyDropRateData
{
    public float[] rate;

    public static EnemyDropRateData[] enemyDrapRatas;

    public static void LoadData()
    {
        string[] lines = TxtReadUtil.ReadFromFileInResources("Datas/EnemyDropRateData");
        enemyDrapRatas = new EnemyDropRateData[lines.Length];
        for (int lv = 0; lv < lines.Length; lv++)
        {
            enemyDrapRatas[lv] = new EnemyDropRateData();
            enemyDrapRatas[lv].rate = Array.ConvertAll(lines[lv].Split(','), v => float.Parse(v, CultureInfo.InvariantCulture));
        }
    }
}
