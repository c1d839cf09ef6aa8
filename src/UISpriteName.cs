/// <summary>
/// Each value is a sprite name string for currency, reward, shop and HUD images. BOX and PROP name
/// the same sprite, and SHOP_HAMBURGER_NUM is only a prefix that needs a number appended, not a
/// full name.
/// </summary>
public class UISpriteName
{
    public const string COIN = "gold";
    public const string COIN_ICON = "Coins_icon";
    public const string GEM = "gem";
    public const string GEM_REWARD_ICON = "gem_icon";
    public const string BOX = "props_L";
    public const string PROP = "props_L";
    public const string PARTS = "weapon_parts";
    public const string HAMBURGER = "humberger_icon";
    public const string WEAPON_ICON = "weapon_icon";//when play 中获取武器

    public const string SHOP_COIN_BG = "Coin_bg";
    public const string SHOP_GEM_BG = "Gem_bg";
    public const string SHOP_TITLE_COIN = "Coins_title";
    public const string SHOP_TITLE_GEM = "Gems_title";
    public const string SHOP_TITLE_HAMBURGER = "Food_title";
    public const string SHOP_HAMBURGER_NUM = "Food_"; //代表后面跟1 2 3 4 5
    public const string SHOP_HAMBURGER_BG = "food_bg";


    public const string HP_MASK = "blood_mask";
    public const string HUNGER_MASK = "hungry_mask";
    public const string EXP_ICON = "exp_icon";
    public const string MISSION_TYPE_ICON = "mission_type";
}
