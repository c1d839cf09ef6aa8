/*
 * Holds the text constants shown in the UI. "[num]" is a placeholder for a number, and S_END is
 * the NGUI tag that closes a color opened with an MColor value.
 */
using UnityEngine;

public class Dsp {
	public const string REPLACE_NUM = "[num]";
	public const string S_END = "[-]";
	public const string PREFIX_X = "X";
	public const string COMPLETED = "COMPLETED";
	public const string TIPS = "Tips: ";
    public const string ADD = "+";



    public const string ASK_BUY_BULL = " #gem# [num] A purchase, permanent possession, buy?";
    public const string TIP_NO_BULL = "The bull you choose needs to be purchased.";
    public const string ASK_CLOSE_NOTIFICATION = "Close notification?";
    /// <summary>
    /// This uses "[num2]", so replacing REPLACE_NUM does not fill it.
    /// </summary>
    public const string ROLE_LV_NOT_ENOUGH = "The mode will be unlocked after Lv[num2].";
    public const string ASK_RATE = "Like our game? Rate us 5 stars in google play!";
    public const string DAILY_BONUS_NEED_ONLINE = "Connect networks to get daily bonus.";
    public const string TUTORIAL_MISSION = "Complete the teaching";
    public const string LV_UP = "LEVEL";
}
