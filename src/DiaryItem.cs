/*
 * Draws one diary entry in a list and starts, replays or unlocks it. UpdateUI keeps the diary and
 * the panel, then draws the tutorial layout for id 0. Any other entry gets one of three modes:
 * retry for a passed entry, start for a playable one, lock otherwise. The title, stars and
 * survived mark are filled after that. Each mode switches the three mode widgets and the time line
 * sprites, and the button handlers record the diary id before handing off to the game instance or
 * the panel.
 */
using UnityEngine;

public class DiaryItem : MonoBehaviour
{
    /// <summary>
    /// Background sprite names: the grey pair is for locked entries and the other pair for open
    /// ones.
    /// </summary>
    public static string greyBg1 = "lock_bar_bg1";
    public static string greyBg2 = "lock_bar_bg2";
    public static string bg1 = "dairy_bar_bg3";
    public static string bg2 = "dairy_bar_bg2";

    public UISprite bg1_Sprite;
    public UISprite bg2_Sprite;

    public UILabel titleLabel;
    public UISprite survivedMarkSprite;
    public UISprite[] start_Sprites;

    public UISprite timeLineBg_Sprite;
    public UISprite timeLine_Sprite;
    public UISprite timePointBg_Sprite;
    public UISprite timePoint_Sprite;

    public UIWidget mode_Retry_Widget;
    public UIWidget mode_Start_Widget;
    public UIWidget mode_Unlock_Widget;

    public UILabel unlockCost_Label;

    public UILabel dsp_Label;

    public UILabel score_Label;
    public UILabel killAilen_Label;
    public UILabel task_Label;
    public UILabel hurt_Label;
    
    public UISprite parts1_Sprite;
    public UISprite parts1_Get_Sprite;
    public UILabel parts1_Label;
    
    public UISprite parts2_Sprite;
    public UISprite parts2_Get_Sprite;
    public UILabel parts2_Label;
    
    public UISprite parts3_Sprite;
    public UISprite parts3_Get_Sprite;
    public UILabel parts3_Label;
    
    public UILabel timeLine_Label;

    public UILabel tutorial_Label;

    public Diary diary;
    
    private DiaryPanelManager diaryPanelMgr;


    void Start()
    {
    }

    void Update()
    {
    }

    public void UpdateUI(Diary diary, DiaryPanelManager diaryPanelMgr)
    {
        this.diary = diary;
        this.diaryPanelMgr = diaryPanelMgr;

        // Id 0 is the tutorial and skips both the mode step and the state step.
        if(diary.Id == 0)
        {
            UpdateUI_Tutorial();
            return;
        }

        UpdateUI_Mode(diary);
        // The state step runs after the mode step, so the stars and survived mark are set in every
        // non-tutorial mode.
        UpdateUI_State(diary);


    }

    private void UpdateUI_Tutorial()
    {
        // Start mode writes dsp_Label and hides the time line; the lines below override both.
        Update_Mode_Start();
        dsp_Label.text = "Tutorial";
        M3DUtil.SetItemVisible(survivedMarkSprite,false, true);

        M3DUtil.SetItemVisible(timeLine_Sprite, true, false);
        M3DUtil.SetItemVisible(timePoint_Sprite, true, false);
        // the panel's show made every star visible: the tutorial has none
        for(int i = 0; i < 3; i++)
        {
            M3DUtil.SetItemVisible(start_Sprites[i], false, false);
        }
    }

    private void UpdateUI_Mode(Diary diary)
    {
        if (diary.IsPass)
        {
            Update_Mode_Retry();
        }
        else if (diary.IsCanPlayDiary)
        {
            Update_Mode_Start();
        }
        else
        {
            Update_Mode_Lock();
        }
    }

    private void Update_Mode_Retry()
    {
        M3DUtil.SetItemVisible(mode_Retry_Widget,true, true);
        M3DUtil.SetItemVisible(mode_Start_Widget,false, true);
        M3DUtil.SetItemVisible(mode_Unlock_Widget,false, true);

        M3DUtil.SetItemVisible(timeLine_Sprite, true, false);
        M3DUtil.SetItemVisible(timePoint_Sprite, true, false);
        score_Label.text = diary.Score + "";
        killAilen_Label.text = diary.KillAlieNum + "";
        task_Label.text = diary.FinishTaskNum + "";
        hurt_Label.text = diary.Hurt + "";

        // The first part is always revealed. Part 2 needs at least two stars and part 3 needs all
        // three; otherwise the slot shows a question mark and hides its count.
        parts1_Sprite.spriteName = GetBoundsIconName(diary.Parts1Id,true);
        M3DUtil.SetItemVisible(parts1_Get_Sprite, true, false);
        parts1_Label.text = "x" + diary.Parts1IdNum;
        
        bool isGetPart2 = diary.StarNum > 1;
        parts2_Sprite.spriteName = GetBoundsIconName(diary.Parts2Id, isGetPart2);
        M3DUtil.SetItemVisible(parts2_Get_Sprite, isGetPart2, false);
        parts2_Label.text = "x" + diary.Parts2IdNum;
        M3DUtil.SetItemVisible(parts2_Label, isGetPart2, false);
        
        bool isGetPart3 = diary.StarNum > 2;
        parts3_Sprite.spriteName = GetBoundsIconName(diary.Parts3Id, isGetPart3);
        M3DUtil.SetItemVisible(parts3_Get_Sprite, isGetPart3, false);
        parts3_Label.text = "x" + diary.Parts3IdNum;
        M3DUtil.SetItemVisible(parts3_Label, isGetPart3, false);


        bg1_Sprite.spriteName = bg1;
        bg2_Sprite.spriteName = bg2;
    }

    /// <summary>
    /// For example, id 100 gives "gem_icon", id 5 gives "weapon_parts5", and an unearned part
    /// always gives "question_mark".
    /// </summary>
    private string GetBoundsIconName(int partId,bool isGet)
    {
        if(!isGet)
        {
            return "question_mark";
        }

        if(partId == 100)
        {
            return "gem_icon";
        }
        else
        {
            return "weapon_parts" + partId;
        }
    }
    

    private void Update_Mode_Start()
    {
        M3DUtil.SetItemVisible(mode_Retry_Widget,false, true);
        M3DUtil.SetItemVisible(mode_Start_Widget,true, true);
        M3DUtil.SetItemVisible(mode_Unlock_Widget,false, true);

        dsp_Label.text = diary.Dsp;

        // timeLineBg_Sprite is shown here and set again below, so for the last diary it ends up
        // hidden.
        M3DUtil.SetItemVisible(timeLineBg_Sprite, true, false);
        M3DUtil.SetItemVisible(timePoint_Sprite, true, false);
        M3DUtil.SetItemVisible(timeLine_Sprite, false, false);

        M3DUtil.SetItemVisible(timeLineBg_Sprite, !diary.IsLastDiary, false);

        bg1_Sprite.spriteName = bg1;
        bg2_Sprite.spriteName = bg2;

    }

    private void Update_Mode_Lock()
    {
        M3DUtil.SetItemVisible(mode_Retry_Widget,false, true);
        M3DUtil.SetItemVisible(mode_Start_Widget,false, true);
        M3DUtil.SetItemVisible(mode_Unlock_Widget,true, true);

        unlockCost_Label.text = diary.GemCost + "";


        // Locked entries hide the whole time line and keep only the point background.
        M3DUtil.SetItemVisible(timeLineBg_Sprite, false, false);
        M3DUtil.SetItemVisible(timeLine_Sprite, false, false);
        M3DUtil.SetItemVisible(timePoint_Sprite, false, false);

        M3DUtil.SetItemVisible(timePointBg_Sprite, true, false);

        bg1_Sprite.spriteName = greyBg1;
        bg2_Sprite.spriteName = greyBg2;
    }

    private void UpdateUI_State(Diary diary)
    {
        // The survived mark follows IsPass whatever the mode.
        M3DUtil.SetItemVisible(survivedMarkSprite, diary.IsPass, false);
        UpdateUI_Star();
        titleLabel.text = diary.Title;
        timeLine_Label.text = diary.TimeLineDsp;
    }

    private void UpdateUI_Star()
    {
        // Each star's parent is shown and the first StarNum stars are lit. StarNum 2 lights stars
        // 0 and 1 and leaves star 2 dark.
        for(int i = 0; i < 3; i++)
        {
            M3DUtil.SetItemVisible(start_Sprites[i].parent, true, false);
            if(i < diary.StarNum)
            {
                M3DUtil.SetItemVisible(start_Sprites[i], true, false);
            }
            else
            {
                M3DUtil.SetItemVisible(start_Sprites[i], false, false);
            }
        }
    }

    public void OnRetry()
    {
        GameInstance.Instance().PlayBtnSound();
        // The chosen id is stored before OnRestart is called. OnRetry hides the panel before
        // restarting, while OnStart restarts first.
        GameData.Instance().depotData.lastPlayDiaryId = diary.Id;
        diaryPanelMgr.OnHideOver();
        GameInstance.Instance().OnRestart();
    }

    public void OnStart()
    {
        GameInstance.Instance().PlayBtnSound();
        GameData.Instance().depotData.lastPlayDiaryId = diary.Id;

        GameInstance.Instance().OnRestart();
        diaryPanelMgr.OnHideOver();
    }

    public void OnUnlock()
    {
        GameInstance.Instance().PlayBtnSound();
        // Unlocking itself is handled by the panel manager.
        diaryPanelMgr.UnlockNewDiary(diary);
    }
}
