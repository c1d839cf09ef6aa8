using UnityEngine;

/// <summary>
/// The coin and gem bar (menu, and the play HUD's own copy): the labels follow the save, reward
/// icons fly to its coin/gem icons (a box to the bag icon), the tip widget shows small gains and
/// lvUpDlgMgr is the level-up dialog.
/// </summary>
public class MainPanelManager : MonoBehaviour
{
    private static MainPanelManager m_Instance;

    public static MainPanelManager Instance()
    {
        return m_Instance;
    }

    public UILabel coin_Label;
    public UILabel gem_Label;
    public UISprite coin_Sprite;
    public UISprite gem_Sprite;
    public UISprite packBag_Sprite;

    public DynamicTipWidget dynamicTipWidget;
    public LvUpDlgManager lvUpDlgMgr;

    void Awake()
    {
        m_Instance = this;
    }

    void Update()
    {
        UpdateUI();
    }

    public void UpdateUI()
    {
        coin_Label.text = GameData.Instance().permanentData.coinNum.ToString();
        gem_Label.text = GameData.Instance().permanentData.gemNum.ToString();
    }

    public Vector3 GetDynamicEffectEndPot(DynamicEffectType type)
    {
        switch (type)
        {
            case DynamicEffectType.COIN:
                return coin_Sprite.transform.position;
            case DynamicEffectType.GEM:
                return gem_Sprite.transform.position;
            default:
                return packBag_Sprite.transform.position;
        }
    }

    /// The bag icon hides while the backpack is open.
    public void SetPackBagIcon(bool visible)
    {
        M3DUtil.SetItemVisible(packBag_Sprite, visible, true);
    }
}
