/*
 * Binds one row of the achievements list to an Achivement and pays out its reward. UpdateUI stores
 * the achievement and the panel manager, then redraws the reward icons, the three stars, the
 * progress bar with its claim button, and the title and description. OnReward reads those stored
 * fields, so UpdateUI must run before any claim. A claim plays a sound and grants coin or gem by
 * RewardId, plus the box contents when RewardBox is set. It then marks the achievement claimed,
 * redraws this row and the menu achievement hint, and saves game data.
 */
using UnityEngine;

public class AchItem : MonoBehaviour
{

	public UILabel title;
	public UILabel dsp;

	public UISprite gem;
	public UILabel gemNum;
	public UISprite box;
	public UILabel boxNum;
	
	public UISprite gem_Mid;
	public UILabel gemNum_Mid;
	
	public UIButton bonusBtn;

	public UIProgressBar progress;
	public UILabel progressValue;
	public UISprite progressFg;
	
	public UISprite[] stars;
	public UISprite[] unStars;
	
	/// <summary>
	/// Set by UpdateUI and null until the first UpdateUI call, so OnReward cannot run before it.
	/// </summary>
	private Achivement ach;
	private AchivementPanelManager achPanelMgr;
	

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void UpdateUI (Achivement ach,AchivementPanelManager achPanelMgr)
	{
		this.ach = ach;
		this.achPanelMgr = achPanelMgr;
		
		UpdateUI_Reward ();
		UpdateUI_Stars ();
		UpdateUI_Btn ();
		UpdateUI_TitleAndDsp ();
	}
	
	private void UpdateUI_TitleAndDsp ()
	{
		title.text = ach.Name;
        // The "[num]" placeholder becomes the count needed for the next unlock; for example "Reach
        // [num]" with NextUnlockNum 50 gives "Reach 50".
        dsp.text = ach.Dsp.Replace("[num]", ach.NextUnlockNum + "");
	}
	
	private void UpdateUI_Btn ()
	{
		progress.value = ach.GetPercent ();
		// The bar's foreground sprite is hidden only when progress is exactly 0.
		SetItemVisible (progressFg, ach.GetPercent () != 0f, true);
		progressValue.text = ach.GetPercentStr ();

		// The claim button shows only while the achievement is unlocked and not yet rewarded;
		// locked rows and claimed rows both hide it.
		if (!ach.IsUnlock) {
			SetItemVisible (bonusBtn, false, true);
		} else {
			SetItemVisible (bonusBtn, !ach.IsRewarded, true);
		}
	}
	
	private void UpdateUI_Reward ()
	{

		// True selects the side-by-side layout of coin or gem plus box; false selects the centred
		// gem_Mid pair alone.
		bool isRandomReward = ach.RewardBox;
		
		int id = ach.RewardId;
		// Id 101 sets the "gold" sprite and id 100 the "gem" sprite on both icon sets; any other
		// id leaves whatever sprite names the icons already had.
		switch (id) {
		case 101:
			gem.spriteName = "gold";
			gem_Mid.spriteName = "gold";
			break;
		case 100:
			gem.spriteName = "gem";
			gem_Mid.spriteName = "gem";
			break;
		default:
			break;
		}
		
		// Both count labels are always written; the visibility calls below decide which pair can
		// be seen.
		gemNum.text = "X" + ach.RewardNum;
		gemNum_Mid.text = "X" + ach.RewardNum;
		boxNum.text = "X" + ach.BoxNum;
		
		M3DUtil.SetItemVisible (gem, isRandomReward, true);
		M3DUtil.SetItemVisible (gemNum, isRandomReward, true);
		M3DUtil.SetItemVisible (box, isRandomReward, true);
		M3DUtil.SetItemVisible (boxNum, isRandomReward, true);

		M3DUtil.SetItemVisible (gem_Mid, !isRandomReward, true);
		M3DUtil.SetItemVisible (gemNum_Mid, !isRandomReward, true);
	}
	
	private void UpdateUI_Stars ()
	{
		for (int i = 0; i < 3; i++) {
			bool show;
			// Stars below the current level always show. A star at or above Lv shows only when the
			// achievement is both unlocked and rewarded. For example, with Lv 1, star 0 always
			// shows, and stars 1 and 2 show only after an unlocked achievement has been claimed.
			if (ach.Lv > i) {
				show = true;
			} else {
				show = ach.IsRewarded && ach.IsUnlock;
			}
			// The active check runs before SetItemVisible turns the star on, so the scale tween
			// plays only on the change from hidden to shown and not on every redraw.
			if (show && !stars[i].gameObject.active) {
				//从无到有的逻辑
				stars[i].gameObject.GetComponent<TweenScale> ().PlayForward ();
			}
			// Non-recursive: only the star's own GameObject is toggled.
			SetItemVisible (stars[i], show, false);
		}
	}
	
	private void SetRewardNum (bool isRandomReward)
	{
		SetItemVisible (gem, isRandomReward, true);
		SetItemVisible (gemNum, isRandomReward, true);
		SetItemVisible (box, isRandomReward, true);
		SetItemVisible (boxNum, isRandomReward, true);

		SetItemVisible (gem_Mid, !isRandomReward, true);
		SetItemVisible (gemNum_Mid, !isRandomReward, true);
	}

	/// <summary>
	/// Returns early when the active flag already matches; `all` chooses between recursive
	/// activation of the children and toggling only this object.
	/// </summary>
	private void SetItemVisible (MonoBehaviour behavior, bool visible, bool all)
	{
		if (behavior.gameObject.active == visible) {
			return;
		}
		if (all) {
			behavior.gameObject.SetActiveRecursively (visible);
		} else {
			behavior.gameObject.active = visible;
		}
	}

	private void RewardGem ()
	{
		// A pooled DBData from the effect system; each field the gem animation uses is written
		// before StartAnimation.
		DBData data = DynamicBonusEffect.Instance ().pool_DBData.Obtain ();
		data.num = ach.RewardNum;

		// The animation starts from whichever icon UpdateUI_Reward made visible: the side icon in
		// the box layout, the centred one otherwise.
		data.startPot = ach.RewardBox ? this.gem.transform.position : gem_Mid.transform.position;
		data.endPot = MainPanelManager.Instance ().GetDynamicEffectEndPot (DynamicEffectType.GEM);

		data.startScale = Vector3.one;
		data.endScale = Vector3.one;

		data.type = DynamicEffectType.GEM;

		DynamicBonusEffect.Instance ().StartAnimation (data);
		
		// The gems are added at once; the animation is only visual.
		GameData.Instance ().permanentData.AddGemNum (ach.RewardNum);
	}
	
	private void RewardCoin ()
	{
		DBData data = DynamicBonusEffect.Instance ().pool_DBData.Obtain ();
		data.num = ach.RewardNum;
		
		data.startPot = ach.RewardBox ? this.gem.transform.position : gem_Mid.transform.position;
		data.endPot = MainPanelManager.Instance ().GetDynamicEffectEndPot (DynamicEffectType.COIN);

		data.startScale = Vector3.one;
		data.endScale = Vector3.one;
		
		data.type = DynamicEffectType.COIN;
		
		DynamicBonusEffect.Instance ().StartAnimation (data);

		GameData.Instance ().permanentData.AddCoinNum (ach.RewardNum);
	}
	
	private void RewardParts ()
	{
		
		DBData data = DynamicBonusEffect.Instance ().pool_DBData.Obtain ();
		data.num = ach.RewardNum;
		data.startPot = this.box.transform.position;
		data.endPot = MainPanelManager.Instance ().GetDynamicEffectEndPot (DynamicEffectType.BOX);
		
		// Box animations grow from half scale to 1.5 times scale.
		data.startScale = Vector3.one * 0.5f;
		data.endScale = Vector3.one * 1.5f;
		
		data.type = DynamicEffectType.BOX;
		data.internalType = DynamicEffectType.PARTS;
		// Every slot of weaponPartsNums is set to 1, and that same array is added to the depot
		// below.
		for (int i = 0; i < data.weaponPartsNums.Length; i++) {
			data.weaponPartsNums [i] = 1;
		}
		DynamicBonusEffect.Instance ().StartAnimation (data);
		
		GameData.Instance ().depotData.Add_Parts (data.weaponPartsNums);
	}
	
	private void RewardBox ()
	{
		DBData data = DynamicBonusEffect.Instance ().pool_DBData.Obtain ();
		// The box animation shows the inner reward count, not RewardNum.
		data.num = ach.RewardInternalNum;
		data.startPot = this.box.transform.position;
		data.endPot = MainPanelManager.Instance ().GetDynamicEffectEndPot (DynamicEffectType.BOX);
		
		data.startScale = Vector3.one * 0.5f;
		data.endScale = Vector3.one * 1.5f;
		data.type = DynamicEffectType.BOX;
		
		int id = ach.RewardInternalId;
		// Inner id 101 grants coins and 100 grants gems. Any other value is used as a weapon part
		// id, and RewardInternalNum of that part is added to the depot.
		switch (id) {
		case 101:
			data.internalType = DynamicEffectType.COIN;
			GameData.Instance ().permanentData.AddCoinNum (ach.RewardInternalNum);
			break;
		case 100:
			data.internalType = DynamicEffectType.GEM;
			GameData.Instance ().permanentData.AddGemNum (ach.RewardInternalNum);
			break;
		default:
			data.internalType = DynamicEffectType.PARTS;
			GameData.Instance ().depotData.Add_Parts_Num (id, ach.RewardInternalNum);
			break;
		}
		
		data.internalId = ach.RewardInternalId;
		
		data.showDlg = true;
		DynamicBonusEffect.Instance ().StartAnimation (data);
	}
	
	public void OnReward ()
	{
		Debug.Log (" **** start ach get reward ");
		SoundManager.Instance().PlaySound2D(5,1.0f);

		// Ids other than 101 and 100 grant no coin or gem here, though a box can still be granted
		// below.
		int id = ach.RewardId;
		switch (id) {
		case 101:
			RewardCoin ();
			break;
		case 100:
			RewardGem ();
			break;
		default:
			break;
		}
		
		if (ach.RewardBox) {
			RewardBox ();
		}
		
		// GetRewardOver runs before the redraw so the button and stars reflect the claim, and the
		// save comes last so it includes every grant above.
		ach.GetRewardOver ();
		UpdateUI (ach, achPanelMgr);
		MenuPanelManager.Instance ().UpdateUI_AchTip ();
		
		GameData.Instance ().Save ();
		Debug.Log (" **** end  ach get reward ");
	}

	/// <summary>
	/// Forwards the press to the panel manager held by GameInstance, not to the stored achPanelMgr.
	/// </summary>
	public void OnPress (bool state)
	{
		GameInstance.Instance ().AchPanelMgr.OnPress (state);
	}
}
