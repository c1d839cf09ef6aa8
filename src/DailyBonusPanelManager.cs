/*
 * Runs the seven-day daily bonus: finds today's slot from the stored day count, pays the matching
 * coin, gem or box reward, and redraws the child day cells. A claim can start from OnClaim or from
 * a cell's OnBonus, and both paths end in GetBouns. GetBouns checks the claimed flag and the slot,
 * pays the reward, sets the flag and refreshes the cells. Each reward fills a pooled DBData
 * record, hands it to the bonus animation and then adds the amount to saved data.
 */
using UnityEngine;

public class DailyBonusPanelManager : AnimationPanel
{
    /// <summary>
    /// Amount for each slot, indexed by bonus id 0–6. Slots 2 and 6 are paid as gems and the rest
    /// as coins.
    /// </summary>
    private int[] bonusNums = new int[]{1000,2000,150,4000,5000,6000,300};
    public Transform boxTf;
    public Transform gemTf;
    private DailyBonusItem[] dailyBonusItems;

    /// <summary>
    /// Candidates for the slot-6 box, drawn uniformly. Id 200 gives hamburgers; RewardBox treats
    /// the others as part ids. boxInternalNum is the count placed inside the box.
    /// </summary>
    private int[] boxRandomId = new int[]{10,11,12,13,200};
    private int boxInternalNum = 2;

    void Awake()
    {
        // Gathers the day cells once. GetDailyBonusItem and _UpdateUI search only this array.
        dailyBonusItems = GetComponentsInChildren<DailyBonusItem>();
    }
    void Start()
    {
    }

    void Update()
    {
    }

    public override bool _OnBack() {

        // Until today's bonus is claimed, the back action returns false and never reaches the base
        // handling.
        if(! GameData.Instance().permanentData.isDailyBonused)
        {
            return false;
        }
        return base._OnBack();
    }

    public void OnClaim()
    {
        if(GameData.Instance().permanentData.isDailyBonused)
        {
            return;
        }

        int bonusId = BonusId();
        DailyBonusItem dailyBonusItem = GetDailyBonusItem(bonusId);
        if(dailyBonusItem != null)
        {
            dailyBonusItem.OnBonus();
        }
    }

    private int BonusId()
    {
        // Maps the running day count onto slots 0–6: day 1 gives 0, day 7 gives 6 and day 8 gives
        // 0 again. A count of 0 gives -1 under the C# remainder, and no cell has that id.
        int bonusId = ( GameData.Instance().permanentData.dailyBonusDays -1 ) % 7;
        Debug.Log(" bounsId=" + bonusId);
        return bonusId;
    }

    private DailyBonusItem GetDailyBonusItem(int bonusId)
    {
        for(int i = 0; i < dailyBonusItems.Length; i++)
        {
            if(dailyBonusItems[i].id == bonusId)
            {
                return dailyBonusItems[i];
            }
        }

        return null;
    }

    public void GetBouns(int id, Vector3 uiPosition)
    {
        // The click sound plays even when the claim is rejected below.
        GameInstance.Instance().PlayBtnSound();

        if(GameData.Instance().permanentData.isDailyBonused)
        {
            return;
        }

        int bonusId = BonusId();
        Debug.Log(" bonusId=" + bonusId);

        // Ids 6 and 7 both pay the slot-6 reward, which is 300 gems plus a random box holding 2
        // items, and they pay it only on slot 6.
        if(id == 6 || id == 7)
        {
            if(bonusId != 6)
            {
                return;
            }

            int num = bonusNums[6];
            RewardGem(num,gemTf.position);
            int rand = boxRandomId[Random.Range(0, boxRandomId.Length)];
            RewardBox(boxTf.position,rand,boxInternalNum);
            SoundManager.Instance().PlaySound2D(3,1);
        }
        else
        {
            // Other cells pay only when they match today's slot. For example, slot 2 pays 150 gems
            // that fly from gemTf, and slot 0 pays 1000 coins that fly from the tapped cell.
            if(bonusId != id)
            {
                return;
            }

            if(id == 2)
            {
                int num = bonusNums[id];
                RewardGem(num,gemTf.position);
            }
            else
            {
                int num = bonusNums[id];
                RewardCoin(num,uiPosition);
            }

            SoundManager.Instance().PlaySound2D(5,1);
        }

        // The flag and the counter change only after a payout, and the redraw that follows shows
        // the cells as received.
        GameData.Instance().permanentData.isDailyBonused = true;
        GameData.Instance().permanentData.dailyBonusTimes++;
        _UpdateUI();

        Platform.FlurryLogEvent(Platform.DAILYBONUS_DAY,bonusId);
    }

    public override void _OnShow()
    {
        GameObject uiRootGo = GameObject.FindGameObjectWithTag("NguiMainCamera");
        // On show this passes the object tagged NguiMainCamera to SetParent; once hiding is over
        // it passes null.
        SetParent(uiRootGo.transform);
    }

    public override void _OnHideOver()
    {
        SetParent(null);
    }

    public override void _UpdateUI()
    {
        int bonusId = BonusId();
        foreach(DailyBonusItem dailyBonusItem in dailyBonusItems)
        {
            dailyBonusItem.UpdateUI(bonusId,this);
        }
    }

    private void RewardCoin(int coinNum,Vector3 startPot)
    {
        // Takes a pooled record and sets up a coin flight from startPot to the coin counter's end
        // point. It starts the animation and then credits the coins.
        DBData dbData = DynamicBonusEffect.Instance().pool_DBData.Obtain();
        dbData.num = coinNum;
        dbData.startPot = startPot;
        dbData.endPot = MainPanelManager.Instance().GetDynamicEffectEndPot(DynamicEffectType.COIN);
        dbData.startScale = Vector3.one;
        dbData.endScale = Vector3.one;
        dbData.type = DynamicEffectType.COIN;
        
        DynamicBonusEffect.Instance().StartAnimation(dbData);
        
        GameData.Instance().permanentData.AddCoinNum(coinNum);
    }
    
    private void RewardGem(int gemNum,Vector3 startPot)
    {
        
        DBData dbData = DynamicBonusEffect.Instance().pool_DBData.Obtain();
        dbData.num = gemNum;
        dbData.startPot = startPot;
        dbData.endPot = MainPanelManager.Instance().GetDynamicEffectEndPot(DynamicEffectType.GEM);
        dbData.startScale = Vector3.one;
        dbData.endScale = Vector3.one;
        dbData.type = DynamicEffectType.GEM;
        
        DynamicBonusEffect.Instance().StartAnimation(dbData);
        
        GameData.Instance().permanentData.AddGemNum(gemNum);
    }
    
    private void RewardBox(Vector3 startPot, int internalId, int internalNum)
    {
        
        DBData dbData = DynamicBonusEffect.Instance().pool_DBData.Obtain();
        dbData.num = internalNum;
        dbData.startPot = startPot;
        dbData.endPot = MainPanelManager.Instance().GetDynamicEffectEndPot(DynamicEffectType.BOX);
        // The box grows from half size to one and a half times size during its flight.
        dbData.startScale = Vector3.one * 0.5f;
        dbData.endScale = Vector3.one * 1.5f;
        dbData.type = DynamicEffectType.BOX;
        // internalId 200 credits hamburgers and 100 credits gems. Any other value is added to the
        // depot as that part id.
        switch (internalId)
        {
            case 200:
                dbData.internalType = DynamicEffectType.HAMBURGER;
                GameData.Instance().permanentData.hamburger += internalNum;
                break;
                
            case 100:
                dbData.internalType = DynamicEffectType.GEM;
                GameData.Instance().permanentData.AddGemNum(internalNum);
                break;
                
            default:
                dbData.internalType = DynamicEffectType.PARTS;
                GameData.Instance().depotData.Add_Parts_Num(internalId, internalNum);
                break;
        }
        
        dbData.internalId = internalId;
        dbData.showDlg = true;
        DynamicBonusEffect.Instance().StartAnimation(dbData);
    }
}
