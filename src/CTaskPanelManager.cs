/*
 * Task banner that shows a task's title, progress and rewards, and slides sideways by driving the
 * background's left and right anchor offsets from a TweenValue. StartMove_Hide slides it from -274
 * to 10. When MoveFinished ends a hide, it draws a random challenge task, refreshes the play panel
 * and slides back after 1 s. It skips that step on the tutorial level or once the game is over.
 */
using UnityEngine;

public class CTaskPanelManager : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel dspLabel;
	public UILabel hpLabel;
	public UILabel hungerLabel;
	
	public UISprite bg;
	public TweenValue tweenMoveX;

    /// <summary>
    /// The right offset is kept at left + 274, so the background stays 274 units wide.
    /// </summary>
    private float relative_Right;
    private float relative_Left = -274;
    
	private bool moving;
	private bool hide;
	
	// Use this for initialization
	void Start ()
	{
        moving = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (moving)
        {
            // While moving, the tween value becomes the left offset each frame; for example, a
            // value of -100 gives offsets -100 and 174.
            relative_Left = tweenMoveX.value;
            relative_Right = 274 + tweenMoveX.value;

            bg.leftAnchor.absolute = (int)relative_Left;
            bg.rightAnchor.absolute = (int)relative_Right;
        }
	}
	
	/// <summary>
	/// Points all four anchors at this transform, so the absolute offsets are measured from it.
	/// </summary>
	private void SetAchorTarget ()
	{
		bg.leftAnchor.target = this.transform;
		bg.rightAnchor.target = this.transform;
		
		bg.bottomAnchor.target = this.transform;
		bg.topAnchor.target = this.transform;
	}
			
	public void UpdateUI (MTask task)
	{
        // Endless mode shows the given task. Story mode ignores the argument, uses the current
        // level task and appends the diary's time limit, if it has one.
        switch (GameState.Instance().M_SceneState)
        {
            case SceneState.ENDLESS:
                int targetNum = task.TargetNum;
                int curNum = task.CurNum;
                titleLabel.text = task.Title;
                // "[num]" becomes a green "current/target" pair in NGUI colour tags; for example,
                // 3 of 10 gives "[99ff00]3/10[-]".
                string dsp = task.Dsp.Replace("[num]", "[99ff00]" + curNum + "/" + targetNum + "[-]");
                // For task id 15, the barn controller's kill count is also added to the text.
                if (task.m_Id == 15)
                {
                    dsp = GetDefense_BaseDsp(dsp);
                }
                
                dspLabel.text = dsp;
                hpLabel.text = "+" + task.AddHP + "%";
                hungerLabel.text = "+" + task.AddHunger + "%";
                break;
            case SceneState.STORY:
                int diaryId = GameData.Instance().depotData.lastPlayDiaryId;
                Diary diary = GameInstance.Instance().DiaryMgr.GetDiary(diaryId);

                task = GameInstance.Instance().TaskMgr.lvTaskMgr.CurTask;

                targetNum = task.lv_TargetNum;
                curNum = task.CurNum;
                int lastTime = diary.TaskTime;
                // The green "in N s" suffix is added only when the diary's time limit is positive.
                dsp = task.Dsp.Replace("[num]", "[99ff00]" + curNum + "/" + targetNum + "[-]") +
                          (lastTime > 0 ? " in " +
                          "[99ff00]" + lastTime + " s[-]" : "");
                if (diary.TaskId == 7)
                {
                    dsp = GetDefense_BaseDsp(dsp);
                }
                dspLabel.text = dsp;
                titleLabel.text = "Mission";
                break;
        }
	}
	
	/// <summary>
	/// Adds a green " k/3" after each "Kill aliens" in the text, where k is the barn controller's
	/// kill count; text without that phrase comes back unchanged.
	/// </summary>
	private string GetDefense_BaseDsp (string dsp)
	{
        string killNumString = " " + SimulatorWorldController.instance.barnController.GetKillEnemyNum() + "/3";
        string addString = dsp.Replace("Kill aliens", "Kill aliens" + "[99ff00]" + killNumString + "[-]");
	    return addString;
	}

    public void StartMove_Hide()
    {
        moving = true;
        hide = true;

        tweenMoveX.from = -274f;
        tweenMoveX.to = 10f;
        // The hide slide starts at once.
        tweenMoveX.delay = 0f;

        tweenMoveX.ResetToBeginning();
        tweenMoveX.PlayForward();
    }

    public void StartMove_Show()
    {
        moving = true;
        hide = false;
        
        tweenMoveX.from = 10f;
        tweenMoveX.to = -274f;
        // The show slide waits 1 s before moving back to -274.
        tweenMoveX.delay = 1f;
        
        tweenMoveX.ResetToBeginning();
        tweenMoveX.PlayForward();
    }
	
	public void MoveFinished ()
	{
        moving = false;
        // Both moves play forward from a reset tween, so the hide flag records which move just
        // finished.
        if (hide)
        {
            if (GameInstance.Instance().IsTutorialLv() || GameData.Instance().gRunningData.gameOver)
            {
                return;
            }
            GameInstance.Instance().TaskMgr.challengeTaskMgr.GetRandomTask();
            PlayPanel.Instance().UpdateUI_Task();
            StartMove_Show();
        }
	}

    public void Hide()
    {
        // Jumps straight to the hidden offsets 10 and 284, which keeps the 274 width, without
        // tweening.
        relative_Left = 10;
        relative_Right = 284;

        bg.leftAnchor.absolute = (int)relative_Left;
        bg.rightAnchor.absolute = (int)relative_Right;
    }

    public void Show()
    {
        
    }
}
