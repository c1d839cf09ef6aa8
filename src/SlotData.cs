/*
 * Reads the slot table from a text resource into a static array of SlotManager.NUM entries.
 * GetData indexes that array directly, so LoadData must run first and ids range from 0 to NUM - 1.
 */
using UnityEngine;
/// <summary>
/// 抽奖槽配置数据
/// </summary>
public class SlotData
{
    private static SlotData[] datas;

    public int m_Id;
    public int m_ObjectId;
    public int m_Num;
    public float m_Probability;
    
    public static void LoadData()
    {
        int slotNum = SlotManager.NUM;
        datas = new SlotData[slotNum];
        string[] strs = TxtReadUtil.ReadFromFileInResources("Datas/SlotData");
        SlotData data = new SlotData();
        object[] objs = ParseData.ParseObjects(data.GetType(), strs, 0, slotNum);
        for (int i = 0; i < objs.Length; i++)
        {
            SlotData _data = (SlotData)objs[i];
            datas[i] = _data;
        }
    }

    public static SlotData GetData(int id)
    {
        return datas[id];
    }
}
