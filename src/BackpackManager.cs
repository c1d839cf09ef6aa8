using UnityEngine;

/// <summary>
/// The weapons from Datas/WeaponData, index = id.
/// </summary>
public class BackpackManager
{
    public const int WEAPON_NUM = 7;

    public Weapon[] weapons;

    public BackpackManager()
    {
        string[] strs = TxtReadUtil.ReadFromFileInResources("Datas/WeaponData");
        object[] objs = ParseData.ParseObjects(typeof(WeaponData), strs, 0, WEAPON_NUM);
        weapons = new Weapon[WEAPON_NUM];
        for (int i = 0; i < WEAPON_NUM; i++)
        {
            weapons[i] = new Weapon((WeaponData)objs[i]);
        }
    }

    /// <summary>
    /// The row the bag opens on: the best weapon built (highest id), else the first.
    /// </summary>
    public int GetPerfectTipId()
    {
        for (int i = WEAPON_NUM - 1; i > 0; i--)
        {
            if (weapons[i].IsHave)
            {
                return i;
            }
        }
        return 0;
    }
}
