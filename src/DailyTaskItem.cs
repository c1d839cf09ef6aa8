/*
 * Draws one daily task row and pays its reward when its button is pressed. UpdateUI stores the
 * task and chooses between the progress bar and the claim button. OnBouns pays coins and
 * experience, marks the task rewarded, redraws the row and saves.
 */
using UnityEngine;

public class DailyTaskItem : MonoBehaviour
{
    public UILabel title_Label;
    public UILabel dsp_Label;
    public UILabel coin_Label;
    public UILabel exp_Label;

    public UISlider progress_Slider;
    public UILabel progress_Label;
    public UISprite progress_fg;

    public UIButton boundsBtn;

    private MTask task;
    void Start()
    {
    }

    void Update()
    {
    }

    public void UpdateUI(MTask task)
    {
        this.task = task;
        title_Label.text = task.Title;
        // Puts the target count into the text: "Kill [num] aliens" with a target of 20 becomes
        // "Kill 20 aliens".
        dsp_Label.text = task.Dsp.Replace("[num]", task.TargetNum + "");
        coin_Label.text = "X" + task.AddCoin;
        exp_Label.text = "X" + task.AddExp;

        // The claim button replaces the bar only while the task is done and still unpaid.
        bool showBoundsBtn = task.IsCompleted && !task.IsReward;
        M3DUtil.SetItemVisible(progress_Slider, !showBoundsBtn, true);
        M3DUtil.SetItemVisible(boundsBtn, showBoundsBtn, true);


        if (task.IsCompleted)
        {
            if (task.IsReward)
            {
                progress_Slider.value = 1;
                progress_Label.text = "COMPLETED";
            }
        }
        else
        {
            progress_Slider.value = task.Progress;
            progress_Label.text = task.CurNum + " / " + task.TargetNum;
            // The filled part of the bar is hidden while progress is zero.
            M3DUtil.SetItemVisible(progress_fg,task.Progress > 0, true);
        }
    }

    public void OnBouns(){
        GameInstance.Instance().PlayBtnSound();
        Reward();
        // The task is marked before the redraw, so the row shows COMPLETED instead of the button.
        // The save comes last so that it includes both the coins and the flag.
        task.M_Record.m_Reward = true;
        UpdateUI(task);
        MenuPanelManager.Instance().UpdateUI_DailyTip();

        GameData.Instance().Save();
    }

    private void Reward()
    {
        int coin_50 = task.AddCoin;
        int exp100 = task.AddExp;

        // AddExp reports whether the experience caused a level-up. That result opens the level-up
        // dialog at the end of this method.
        bool isLvUp= GameData.Instance().depotData.dataRole.AddExp(exp100);

        DBData dbData = DynamicBonusEffect.Instance().pool_DBData.Obtain();
        dbData.num = coin_50;
        dbData.startPot =  coin_Label.transform.position;
        dbData.endPot = MainPanelManager.Instance().GetDynamicEffectEndPot(DynamicEffectType.COIN);
        dbData.startScale = Vector3.one;
        dbData.endScale = Vector3.one;
        dbData.type = DynamicEffectType.COIN;
        
        DynamicBonusEffect.Instance().StartAnimation(dbData);
        
        GameData.Instance().permanentData.AddCoinNum(coin_50);
        MainPanelManager mainPanelManager = MainPanelManager.Instance();
        if(mainPanelManager != null)
        {
            mainPanelManager.dynamicTipWidget.AddTip("exp_icon", "x" + exp100 );
        }

        SoundManager.Instance().PlaySound2D(5, 1);
        SoundManager.Instance().PlaySound2D(17, 1);

        if(isLvUp)
        {
            MainPanelManager.Instance().lvUpDlgMgr.OnShow();
            MainPanelManager.Instance().lvUpDlgMgr.delegate_OK = null;
        }
    }
}
