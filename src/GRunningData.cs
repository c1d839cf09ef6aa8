using UnityEngine;

/// <summary>
/// State of the session being played (not saved). Percents run from 0 to 1.
/// </summary>
public class GRunningData
{
    public bool gameOver;
    public int dayTimes;
    // Seconds into the current day (endless mode).
    public float playDayTime;
    // Seconds played and left (story mode).
    public float playTime;
    public float playLeftTime;
    public int killAlienNum;
    public int hurt;
    public int finishedTaskNum;
    public float hpPercent;
    public float hungerPercent;

    public GRunningData()
    {
        Reset();
    }

    public void Reset()
    {
        gameOver = false;
        dayTimes = 1;
        playDayTime = 0;
        playTime = 0;
        playLeftTime = 0;
        killAlienNum = 0;
        hurt = 0;
        finishedTaskNum = 0;
        hpPercent = 1;
        hungerPercent = 1;
    }

    public void ReduceHunger_ByPercent(float percent)
    {
        hungerPercent = Mathf.Max(0, hungerPercent - percent);
    }

    public void ReduceHp_ByPercent(float percent)
    {
        hpPercent = Mathf.Max(0, hpPercent - percent);
    }

    public float GetOneDayPlayPrecent()
    {
        return Mathf.Clamp01(playDayTime / GameData.OneDayTime);
    }
}
