using UnityEngine;

/// <summary>
/// The chest a killed enemy drops (pooled by ResourceMgr) with the weapon parts it holds (a
/// DBData from DynamicBonusEffect's pool). It is shown only when a part is in it; the player
/// walking up to it opens it: the box flies to the bull and the chest goes back to its pool.
/// </summary>
public class ChestController : MonoBehaviour
{
    public float openDst = 2f;

    DBData dBData;

    public void IReset()
    {
        gameObject.SetActiveRecursively(false);
    }

    /// Fresh empty parts for this drop, taken from the pool (a chest not shown hands them back).
    public DBData GetDBData()
    {
        dBData = DynamicBonusEffect.Instance().pool_DBData.Obtain();
        dBData.Reset();
        return dBData;
    }

    /// True when it holds at least one part.
    public bool IsShow()
    {
        for (int i = 0; i < dBData.weaponPartsNums.Length; i++)
        {
            if (dBData.weaponPartsNums[i] > 0)
            {
                return true;
            }
        }
        return false;
    }

    public void Show(Vector3 pot)
    {
        transform.position = pot;
        gameObject.SetActiveRecursively(true);
    }

    void Update()
    {
        BullPlayerController bPC = BullPlayerController.Within(transform.position, openDst);
        if (bPC != null)
        {
            Open(bPC);
        }
    }

    void Open(BullPlayerController bPC)
    {
        dBData.type = DynamicEffectType.BOX;
        dBData.startPot = ToUIPot(transform.position);
        dBData.endPot = ToUIPot(bPC.ActualCenter);
        DynamicBonusEffect.Instance().StartAnimation(dBData);
        SoundManager.Instance().PlaySound2D(5, 1f);
        GameInstance.Instance().AchMgr.CheckNewUnlock(14, 1);
        IReset();
        ResourceMgr.Instance().m_ChestController_Pools.Free(this);
    }

    static Vector3 ToUIPot(Vector3 worldPot)
    {
        Vector3 screenPot = Camera.mainCamera.WorldToScreenPoint(worldPot);
        screenPot.z = 0;
        return UICamera.mainCamera.ScreenToWorldPoint(screenPot);
    }
}
