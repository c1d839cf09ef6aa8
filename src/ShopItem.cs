using UnityEngine;

/// <summary>
/// One row of the shop: a hamburger pack, its count and price; buying it takes the coins.
/// </summary>
public class ShopItem : MonoBehaviour
{
	public UISprite icon_Sprite;
	public UILabel num_Label;
	public UILabel price_Label;

	private int id;

	public void Init(int id)
	{
		this.id = id;
		icon_Sprite.spriteName = UISpriteName.SHOP_HAMBURGER_NUM + (id + 1);
		num_Label.text = "Hamburger x" + ShopPanelManager.HAMBURGER_NUMS[id];
		price_Label.text = ShopPanelManager.HAMBURGER_PRICES[id] + " coins";
	}

	public void OnBuy()
	{
		GameInstance.Instance().PlayBtnSound();
		if (!ShopPanelManager.PayCoins(ShopPanelManager.HAMBURGER_PRICES[id]))
		{
			return;
		}
		GameData.Instance().permanentData.hamburger += ShopPanelManager.HAMBURGER_NUMS[id];
		PlayPanel.Instance().UpdateUI_HpAndHunger();
		GameData.Instance().Save();
	}
}
