using UnityEngine;

/// <summary>
/// One flying reward: what flies (type, num), from where to where, and for a box what is inside
/// (internalType/internalId, or a count per weapon part id).
/// </summary>
public class DBData
{
    public int num;
    public Vector3 startPot;
    public Vector3 endPot;
    public Vector3 startScale = Vector3.one;
    public Vector3 endScale = Vector3.one;
    public DynamicEffectType type;
    public DynamicEffectType internalType;
    public int internalId;
    public bool showDlg;
    public int[] weaponPartsNums = new int[DepotData.PARTS_NUM];

    public void Reset()
    {
        num = 0;
        startScale = Vector3.one;
        endScale = Vector3.one;
        internalId = 0;
        showDlg = false;
        for (int i = 0; i < weaponPartsNums.Length; i++)
        {
            weaponPartsNums[i] = 0;
        }
    }
}
