using System.Globalization;
using UnityEngine;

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
            string[] values = lines[lv].Split(',');
            EnemyDropRateData data = new EnemyDropRateData();
            data.rate = new float[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                data.rate[i] = float.Parse(values[i].Trim(), CultureInfo.InvariantCulture);
            }
            enemyDrapRatas[lv] = data;
        }
    }
}
