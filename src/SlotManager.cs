/// <summary>
/// 轮盘管理器
/// </summary>
public class SlotManager
{
    public const int NUM = 20;
    public Slot[] slots;
    public float[] slotProbabilitys;
    /// <summary>
    /// Reads SlotData ids 0 to NUM - 1, so SlotData.LoadData must have run first.
    /// </summary>
    public SlotManager()
    {
        slots = new Slot[NUM];
        slotProbabilitys = new float[NUM];
        SlotData data;
        for (int i = 0; i < NUM; i++)
        {
            data = SlotData.GetData(i);
            slots[i] = new Slot(i, data);
            slotProbabilitys[i] = data.m_Probability;
        }
    }

    /// <summary>
    /// The index comes from MathUtil's weighted pick over slotProbabilitys.
    /// </summary>
    public int GetRandomId()
    {
        return MathUtil.getRandomByProbability(slotProbabilitys);
    }
}
