using UnityEngine;

/// <summary>
/// One weapon row of the backpack: name, description, parts collected, and the equip button
/// (shown when the weapon is built and not equipped) or the equipped mark.
/// </summary>
public class WeaponItem : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel dspLabel;
    public UILabel partsLabel;
    public UISprite iconSprite;
    public UISprite partsSprite;
    public UIButton equipBtn;
    public UISprite equipedSprite;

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

        M3DUtil.SetItemVisible(equipBtn, weapon.IsHave && !weapon.IsEquiped, true);
        M3DUtil.SetItemVisible(equipedSprite, weapon.IsEquiped, true);
    }

    public void OnEquip()
    {
        GameInstance.Instance().PlayBtnSound();
        backpackPanelMgr.EquipWeapon(weapon);
    }
}
