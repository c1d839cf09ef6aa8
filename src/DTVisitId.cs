/*
 * Holds the numeric ids of the nine daily tasks. These are used directly as indexes into
 * DailyTaskManager.tasks, so they must stay within 0..8.
 */
using UnityEngine;

public class DTVisitId {
	public const int STAR_DAY = 0;
    public const int FREE_MODE_EXPERICENCE = 1;
	public const int SURVIVAL_EXPERT = 2;
	public const int ELIMINATE_ALINE = 3;
	public const int COMPLISH_TASK = 4;
    public const int EQUIPMENT_FILLING = 5;
	public const int PLAY_SLOT = 6;
    public const int EQUIPMENT_UPGRADE = 7;
	public const int SCORE_CHALLENGE = 8;
}
