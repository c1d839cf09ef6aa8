using UnityEngine;

/// <summary>
/// The slot: a row for each of SlotManager's slots. A spin costs SPIN_COST coins, draws a slot by
/// its weight, lights it and pays its object (101 coins, 100 gems, 200 hamburgers, else that
/// weapon part).
/// </summary>
public class SlotPanelManager : ScrollAnimationPanel
{
	public const int SPIN_COST = 100;

	private SlotManager slotMgr;
	private SlotItem[] m_SlotItems;
	private int m_DrawnId = -1;

	public void InitItems(SlotManager slotMgr, GameObject item_Prefab)
	{
		this.slotMgr = slotMgr;
		m_SlotItems = new SlotItem[SlotManager.NUM];
		for (int i = 0; i < SlotManager.NUM; i++)
		{
			GameObject item_go = Instantiate(item_Prefab) as GameObject;
			item_go.SetActiveRecursively(false);
			m_SlotItems[i] = item_go.GetComponent<SlotItem>();
			item_go.transform.parent = uIGrid.transform;
			M3DUtil.InitLocalTf(item_go.transform);
		}
	}

	public override void UpdateUI()
	{
		for (int i = 0; i < m_SlotItems.Length; i++)
		{
			m_SlotItems[i].UpdateUI(slotMgr.slots[i], i == m_DrawnId);
		}
	}

	public void OnSpin()
	{
		GameInstance gi = GameInstance.Instance();
		gi.PlayBtnSound();
		if (!ShopPanelManager.PayCoins(SPIN_COST))
		{
			return;
		}
		m_DrawnId = slotMgr.GetRandomId();
		UpdateUI();
		// The drawn object flies from its row to the coin bar (or the bag) and is paid.
		Slot slot = slotMgr.slots[m_DrawnId];
		DBData data = DynamicBonusEffect.Instance().pool_DBData.Obtain();
		data.num = slot.Num;
		data.internalId = slot.ObjectId;
		data.type = GetEffectType(slot.ObjectId);
		data.startPot = m_SlotItems[m_DrawnId].transform.position;
		data.endPot = MainPanelManager.Instance().GetDynamicEffectEndPot(data.type);
		DynamicBonusEffect.Instance().StartAnimation(data);
		PermanentData permanent = GameData.Instance().permanentData;
		switch (data.type)
		{
			case DynamicEffectType.COIN:
				permanent.AddCoinNum(slot.Num);
				break;
			case DynamicEffectType.GEM:
				permanent.AddGemNum(slot.Num);
				break;
			case DynamicEffectType.HAMBURGER:
				permanent.hamburger += slot.Num;
				break;
			default:
				GameData.Instance().depotData.Add_Parts_Num(slot.ObjectId, slot.Num);
				break;
		}
		gi.TaskMgr.dailyTaskMgr.CheckTaskProgress(DTVisitId.PLAY_SLOT, 1);
		gi.AchMgr.CheckNewUnlock(17, 1);
		MenuPanelManager.Instance().UpdateUI_DailyTip();
		MenuPanelManager.Instance().UpdateUI_AchTip();
		GameData.Instance().Save();
	}

	public static DynamicEffectType GetEffectType(int objectId)
	{
		return objectId == 101 ? DynamicEffectType.COIN : objectId == 100 ? DynamicEffectType.GEM
			: objectId == 200 ? DynamicEffectType.HAMBURGER : DynamicEffectType.PARTS;
	}
}
