/*
 * Holds the ids of the twelve level tasks. They index LvTaskManager.tasks and are compared with
 * curTask.m_Id, so they must stay within 0..11.
 */
using UnityEngine;

public class LTVisitId
{
    //首关
    public const int KILL_ENEMY = 0;
	public const int STOP_ASSASSINATION = 1;
    public const int SHOT_BASKETBALL_SUCCESS = 2;
    public const int BOWLING_HOME = 3;
	public const int FIGHTBULL_SUCCESS = 4;
	public const int TRIGGER_CANNON = 5;
	public const int RUN_ON_TREADMILLS = 6;
	public const int DEFENSE_BASE = 7;
    public const int SCORING = 8;
	public const int ON_ROCKET = 9;
    public const int COMPLETED_CHALLENGETASK = 10;
    public const int PICKUP_COINS = 11;
}
