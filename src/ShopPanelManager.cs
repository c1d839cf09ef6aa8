using UnityEngine;

/// <summary>
/// The shop: a row for each hamburger pack sold for coins.
/// </summary>
public class ShopPanelManager : ScrollAnimationPanel
{
	public static readonly int[] HAMBURGER_NUMS = new int[] { 1, 5, 12, 30, 80 };
	public static readonly int[] HAMBURGER_PRICES = new int[] { 100, 450, 1000, 2400, 6000 };

	public void InitItems(GameObject item_Prefab)
	{
		for (int i = 0; i < HAMBURGER_NUMS.Length; i++)
		{
			GameObject item_go = Instantiate(item_Prefab) as GameObject;
			item_go.SetActiveRecursively(false);
			item_go.GetComponent<ShopItem>().Init(i);
			item_go.transform.parent = uIGrid.transform;
			M3DUtil.InitLocalTf(item_go.transform);
		}
	}

	/// <summary>
	/// Takes price coins; without enough, nothing is taken and the tip says so.
	/// </summary>
	public static bool PayCoins(int price)
	{
		PermanentData permanent = GameData.Instance().permanentData;
		if (permanent.coinNum < price)
		{
			MainPanelManager.Instance().dynamicTipWidget.AddTip(UISpriteName.COIN_ICON, "Not enough coins");
			return false;
		}
		permanent.AddCoinNum(-price);
		return true;
	}
}
