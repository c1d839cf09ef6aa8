/// <summary>
/// 抽奖槽
/// </summary>
public class Slot
{
    private int id;
    public int ObjectId
    {
        get
        {
            return m_Data.m_ObjectId;
        }
    }
    /// <summary>
    /// 道具数量
    /// </summary>
    public int Num
    {
        get
        {
            return m_Data.m_Num;
        }
    }
    /// <summary>
    /// 抽到该槽的概率
    /// </summary>
    public float Probability
    {
        get
        {
            return m_Data.m_Probability;
        }
    }

    private SlotData m_Data;
    /// <summary>
    /// Keeps a reference to the record; ObjectId, Num and Probability read through to it, so a null
    /// record makes them throw.
    /// </summary>
    public Slot(int id, SlotData data)
    {
        this.id = id;
        m_Data = data;
    }

}
