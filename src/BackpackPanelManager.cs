/*
 * Backpack panel with a weapon tab and a props tab, each with its own scroll panel and grid.
 * InitWeapon creates BackpackManager.WEAPON_NUM weapon items under the weapon grid, and UpdateUI
 * binds item i to backpackMgr.weapons[i] and shows the selected tab's scroll panel. Switching tabs
 * points the inherited uIGrid and scrollViewPanel at that tab, so base scrolling acts on it. After
 * a hide, the panel restores the main screen's backpack icon, or shows the platform feature view
 * when it was opened from the failure screen.
 */
using UnityEngine;
using System;

public class BackpackPanelManager : ScrollAnimationPanel
{
	public const int WEAPON_SELECTED = 0;
	public const int PROPS_SELECTED = 1;
	
	public UIPanel weaponScrollPanel;
	public UIGrid weaponUIGrid;
	public UIPanel propsScrollPanel;
	public UIGrid propsUIGrid;
	public UISprite weaponOn_Sprite;
	public UISprite weaponOff_Sprite;
	public UISprite propsOn_Sprite;
	public UISprite propsOff_Sprite;
	
	private WeaponItem[] weaponItems;
	
	private BackpackManager backpackMgr;
	
	/// <summary>
	/// Set by callers that open the panel from the failure screen; _OnHideOver reads it and resets
	/// it.
	/// </summary>
	private bool openOnFailedPanel;
	
	public bool OpenOnFailedPanel {
		get { return openOnFailedPanel; }
		set { openOnFailedPanel = value; }
	}
	
	/// <summary>
	/// Defaults to 0, so the weapon tab starts selected.
	/// </summary>
	private int selected;
	
	// Use this for initialization
	void Start ()
	{
	}

	public void InitWeapon (BackpackManager backpackMgr, GameObject weaponItem_Prefab)
	{
		this.backpackMgr = backpackMgr;
		int tmpLen = BackpackManager.WEAPON_NUM;
		this.weaponItems = new WeaponItem[tmpLen];
		for (int i = 0; i < tmpLen; i++) {
			GameObject weaponItem = Instantiate (weaponItem_Prefab) as GameObject;
			weaponItem.SetActiveRecursively (false);
			
			this.weaponItems [i] = weaponItem.GetComponent<WeaponItem> ();
			
			weaponItem.transform.parent = this.weaponUIGrid.transform;
			M3DUtil.InitLocalTf (weaponItem.transform);
		}
	}

	public override void _PreShow ()
	{
		// Reapplies the remembered tab each time the panel is about to show.
		if (IsSelectedWeapon ()) {
			ShowWeapon ();
		} else {
			ShowProps ();
		}
	}
	
	public override void UpdateUI ()
	{
		UpdateBtn ();
		
		for (int i = 0; i < weaponItems.Length; i++) {
			weaponItems [i].UpdateUI (backpackMgr.weapons [i], this);
		}
		SetScrollPanel ();
	}

	public override void _LaterShow ()
	{
		if (MainPanelManager.Instance () != null) {
			MainPanelManager.Instance ().SetPackBagIcon (false);
		}
	}

	public override void _OnHide ()
	{
	}

	public override void _OnHideOver ()
	{
		// The flag is cleared after every hide, so the next ordinary open takes the icon-restoring
		// path.
		if (openOnFailedPanel) {
			Platform.ShowFeatureView ();
		} else {
			if (MainPanelManager.Instance () != null) {
				MainPanelManager.Instance ().SetPackBagIcon (true);
			}
		}
		openOnFailedPanel = false;
	}
	
	public void EquipWeapon (Weapon weapon)
	{
		// Records the weapon id as equipped in depot data, equips its type on the world's BPC,
		// then redraws so the items reflect the change.
		GameData.Instance ().depotData.equipedWeaponId = weapon.Id;
		SimulatorWorldController.instance.BPC.EquipWeapon(weapon.Type);
		UpdateUI ();
	}
	
	private bool IsSelectedWeapon ()
	{
		return selected == WEAPON_SELECTED;	
	}
	
	public void OnWeaponSelected ()
	{
		selected = WEAPON_SELECTED;	
		ShowWeapon ();
		UpdateUI ();
	}
	
	private void ShowWeapon ()
	{
		SetScrollPanel ();
		uIGrid = weaponUIGrid;
		scrollViewPanel = weaponScrollPanel;
	}
	
	public void OnPropSelected ()
	{
		selected = PROPS_SELECTED;
		ShowProps ();
		UpdateUI ();
	}
	
	private void ShowProps ()
	{
		SetScrollPanel();
		uIGrid = propsUIGrid;
		scrollViewPanel = propsScrollPanel;
	}
	
	private void UpdateBtn ()
	{
	}

	private void SetScrollPanel ()
	{
		M3DUtil.SetItemVisible (weaponScrollPanel, IsSelectedWeapon (), true);
		M3DUtil.SetItemVisible (propsScrollPanel, !IsSelectedWeapon (), true);
	}

	public WeaponItem GetFirstWeaponItem ()
	{
		return weaponItems [0];
	}

	/// <summary>
	/// id is used directly as an array index, so it must lie in 0 to WEAPON_NUM - 1.
	/// </summary>
	public WeaponItem GetWeaponItem (int id)
	{
		return weaponItems [id];
	}

	/// <summary>
	/// Starts the weapon UI tutorial step once the show animation is over.
	/// </summary>
	public override void _OnShowOver ()
	{
		GameInstance.Instance ().Tutorial_Weapon_UI_Region ();
	}

	/// <summary>
	/// Updates the reload tutorial step once scroll locating finishes.
	/// </summary>
	public override void _OnLocatedFinished ()
	{
		GameInstance.Instance ().Tutorial_ReloadWeapon_UI_Update ();
	}
}
