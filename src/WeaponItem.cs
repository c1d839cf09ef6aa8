using UnityEngine;

/// <summary>
/// One weapon row of the backpack: name, description, parts collected, and the equip button,
/// enabled when the weapon is built and not equipped. The panel re-activates its rows on each
/// redraw, so states show through the button and its label, not by hiding objects.
/// </summary>
public class WeaponItem : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel dspLabel;
    public UILabel partsLabel;
    public UISprite iconSprite;
    public UISprite partsSprite;
    public UIButton equipBtn;
    public UILabel equipLabel;

    private Weapon weapon;
    private BackpackPanelManager backpackPanelMgr;

    public void UpdateUI(Weapon weapon, BackpackPanelManager backpackPanelMgr)
    {
        this.weapon = weapon;
        this.backpackPanelMgr = backpackPanelMgr;

        nameLabel.text = weapon.Name;
        dspLabel.text = weapon.Dsp;
        iconSprite.spriteName = UISpriteName.WEAPON_ICON + weapon.Id;
        partsSprite.spriteName = UISpriteName.PARTS + weapon.PartsId;
        partsLabel.text = Mathf.Min(weapon.HavePartsNum, weapon.PartsNum) + "/" + weapon.PartsNum;

        equipBtn.isEnabled = weapon.IsHave && !weapon.IsEquiped;
        equipLabel.text = weapon.IsEquiped ? "EQUIPPED" : (weapon.IsHave ? "EQUIP" : "LOCKED");
    }

    public void OnEquip()
    {
        GameInstance.Instance().PlayBtnSound();
        backpackPanelMgr.EquipWeapon(weapon);
        GameInstance.Instance().TaskMgr.dailyTaskMgr.CheckTaskProgress(DTVisitId.EQUIPMENT_FILLING, 1);
    }
}
