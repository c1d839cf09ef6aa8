/*
 * Shows one day's cell in the daily bonus grid and hands its tap to the panel manager. UpdateUI
 * must run before OnBonus, because UpdateUI is what stores the manager reference.
 */
using UnityEngine;

public class DailyBonusItem : MonoBehaviour
{
    public int id;

    public UISprite light_Sprite;
    public UISprite received_Sprite;

    private DailyBonusPanelManager dailyBonusPanelMgr;
    void Start()
    {
    }

    void Update()
    {
    }

    public void OnBonus()
    {
        dailyBonusPanelMgr.GetBouns(id,light_Sprite.transform.position);
    }

    public void UpdateUI(int bonusId, DailyBonusPanelManager dailyBonusPanelMgr)
    {
        this.dailyBonusPanelMgr = dailyBonusPanelMgr;
        bool isDailyBonused = GameData.Instance().permanentData.isDailyBonused;

        // With bonusId 3 unclaimed, cell 3 is lit, cells 0–2 are marked received and later cells
        // show neither.
        bool isLight = !isDailyBonused &&  id == bonusId;
        bool isReceived = id < bonusId ||  (isDailyBonused && id == bonusId);

        M3DUtil.SetItemVisible(light_Sprite, isLight, true);
        M3DUtil.SetItemVisible(received_Sprite, isReceived, true);

        // On slot 6, cells 6 and 7 share one state that follows the claimed flag alone.
        if(bonusId == 6)
        {
            if(id == 6  || id == 7)
            {
                M3DUtil.SetItemVisible(light_Sprite, !isDailyBonused, true);
                M3DUtil.SetItemVisible(received_Sprite, isDailyBonused, true);
            }
        }
    }
}
