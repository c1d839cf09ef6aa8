using UnityEngine;

/// <summary>
/// One slot of the slot panel: the object's icon and count, lit when it is the slot drawn last.
/// </summary>
public class SlotItem : MonoBehaviour
{
	public UISprite icon_Sprite;
	public UILabel num_Label;
	public UISprite light_Sprite;

	public void UpdateUI(Slot slot, bool lit)
	{
		icon_Sprite.spriteName = DynamicBonusEffect.GetIconName(SlotPanelManager.GetEffectType(slot.ObjectId), slot.ObjectId);
		num_Label.text = "x" + slot.Num;
		M3DUtil.SetItemVisible(light_Sprite, lit, true);
	}
}
