/*
 * Draws one diary entry card with its mission text and starts, replays or unlocks it. Id 0 takes a
 * tutorial path; other entries pick retry, start or lock mode from IsPass and IsCanPlayDiary. Here
 * the state step writes only the mission line, and stars are updated only in retry mode. The
 * button handlers store the diary id and call the game's restart, or pass unlocking to the panel
 * manager.
 */
using UnityEngine;

public class DiaryItemContent : MonoBehaviour
{
    public static string greyBg1 = "lock_bar_bg1";
    public static string greyBg2 = "lock_bar_bg2";
    public static string bg1 = "dairy_bar_bg3";
    public static string bg2 = "dairy_bar_bg2";

    public UISprite bg1_Sprite;
    public UILabel titleLabel;
    public UILabel missionDsp_Label;
    public UISprite[] star_Sprites;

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


    public Diary diary;

    /// <summary>
    /// This field is public but is also overwritten on every UpdateUI call.
    /// </summary>
    public NewDiaryPanelManager newDiaryPanelMgr;


    void Start()
    {
    }

    void Update()
    {
    }

    public void UpdateUI(Diary diary, NewDiaryPanelManager newDiaryPanelMgr)
    {
        this.diary = diary;
        this.newDiaryPanelMgr = newDiaryPanelMgr;



        if (diary.Id == 0)
        {
            UpdateUI_Tutorial();
            return;
        }

        UpdateUI_Mode(diary);
        UpdateUI_State(diary);
        
        
    }

    private void UpdateUI_Tutorial()
    {
        Update_Mode_Start();
        // Start mode writes diary.Dsp, and the line below replaces it with "Tutorial". The state
        // step sets the fixed tutorial mission line.
        UpdateUI_State(diary);
        dsp_Label.text = "Tutorial";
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
        score_Label.text = diary.Score + "";
        killAilen_Label.text = diary.KillAlieNum + "";
        // This card shows TimeLeft in the task slot.
        task_Label.text = diary.TimeLeft + "";
        hurt_Label.text = diary.Hurt + "";


        parts1_Sprite.spriteName = GetBoundsIconName(diary.Parts1Id,true);
        M3DUtil.SetItemVisible(parts1_Get_Sprite, true, false);
        parts1_Label.text = "x" + diary.Parts1IdNum;

        // Parts 2 and 3 are revealed at two and three stars. Hidden parts show a question mark and
        // no count.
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

        // Stars are refreshed only here, so start and lock cards keep whatever stars they last
        // had.
        UpdateUI_Star();
        
    }
    
    /// <summary>
    /// Same naming rule as the list row: 100 gives "gem_icon", other ids give "weapon_parts" plus
    /// the id, and an unearned part gives "question_mark".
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

        bg1_Sprite.spriteName = bg1;
    }

    private void Update_Mode_Lock()
    {
        M3DUtil.SetItemVisible(mode_Retry_Widget,false, true);
        M3DUtil.SetItemVisible(mode_Start_Widget,false, true);
        M3DUtil.SetItemVisible(mode_Unlock_Widget,true, true);

        unlockCost_Label.text = diary.GemCost + "";

        // Locked cards switch to the grey background.
        bg1_Sprite.spriteName = greyBg1;


    }

    private void UpdateUI_State(Diary diary)
    {
        int taskId = diary.TaskId;
        int num = diary.TaskNum;
        int time = diary.TaskTime;
        // The task is looked up before the id check, so the tutorial path fetches it too.
        MTask task = GameInstance.Instance().TaskMgr.lvTaskMgr.GetTask(taskId);

        if(diary.Id == 0)
        {
            missionDsp_Label.text = "[000001]Complete the teaching[-]";
        }
        else
        {
            // This uses NGUI colour markup: [000001] and [ff0000] set colours and [-] returns to
            // the previous one. With Dsp "Kill [num] aliens", num 20 and time 60, the result is
            // "[000001]Kill [-][ff0000]20[-][000001] aliens in [-][ff0000]60 s[-]", so the count
            // and the time appear in red.
            missionDsp_Label.text = "[000001]" + task.Dsp.Replace("[num]","[-]" + "[ff0000]" + num + "[-]" + "[000001]")
                + " in [-]" +
                "[ff0000]" +
                time + " s[-]";
        }




    }


    private void UpdateUI_Star()
    {
        for(int i = 0; i < 3; i++)
        {
            // Each star's holder is shown and the first StarNum stars are lit.
            M3DUtil.SetItemVisible(star_Sprites[i].parent, true, false);
            if(i < diary.StarNum)
            {
                M3DUtil.SetItemVisible(star_Sprites[i], true, false);
            }
            else
            {
                M3DUtil.SetItemVisible(star_Sprites[i], false, false);
            }
        }
    }

    public void OnRetry()
    {
        GameInstance.Instance().PlayBtnSound();
        // Unlike the list row, neither handler here hides the panel; both only store the id and
        // restart.
        GameData.Instance().depotData.lastPlayDiaryId = diary.Id;
        GameInstance.Instance().OnRestart();
    }

    public void OnStart()
    {
        GameInstance.Instance().PlayBtnSound();
        GameData.Instance().depotData.lastPlayDiaryId = diary.Id;
        GameInstance.Instance().OnRestart();
    }
    
    public void OnUnlock()
    {
        GameInstance.Instance().PlayBtnSound();
        newDiaryPanelMgr.UnlockNewDiary(diary);

    }
}
