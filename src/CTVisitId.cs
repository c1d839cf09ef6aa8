/*
 * Holds the numeric ids of the twenty challenge tasks, each an index within one level's block of
 * twenty in ChallengeTaskManager. SetLowQualityDevicesTask replaces some ids with SCORE_CHALLENGE
 * when PerformanceUtil.IsWorstConfigure is true.
 */
using UnityEngine;

public class CTVisitId
{
	public const int ALL_THE_WAY = 0;
	public const int CHNALLENGE_CANNON = 1;
	public const int DANCE_WITH_HUMAN = 2;
	public const int GAS_STATION_EVENT = 3;
	public const int CHNALLENGE_MATTERSS = 4;
	public const int ROTARY_DISK = 5;
	public const int CHALLENGE_TREADMILLS = 6;
	public const int TRAFFIC_ACCIDENT = 7;
	public const int FUTURE_STAR = 8;
	public const int BECOME_SHOOTER = 9;
	public const int LONG_RANGE_SHOOTER = 10;
	public const int STAY_IN_AIR = 11;
	public const int TROUBLE_CAUSER = 12;
	//Boss
	public const int ELIMINATIONG = 13;
	public const int BULL_FIGHT = 14;
	public const int DEFENSE_BASE = 15;
	public const int ASSASSINATION_DEFIANCE = 16;
	public const int ON_AIRCONDITION = 17;
	public const int SCORE_CHALLENGE = 18;
	public const int FLING_COW = 19;

	// 新手机
	public static int SetLowQualityDevicesTask(int id)
	{
		if (PerformanceUtil.IsWorstConfigure)
		{
			// The literals 2 and 3 equal DANCE_WITH_HUMAN and GAS_STATION_EVENT. For example, id 9
			// returns 18 when IsWorstConfigure is true, and 9 otherwise.
			if (id == 2 || id == 3 || id == CTVisitId.FUTURE_STAR || id == CTVisitId.ASSASSINATION_DEFIANCE
			    	|| id == CTVisitId.BECOME_SHOOTER
			    	|| id == CTVisitId.LONG_RANGE_SHOOTER || id == CTVisitId.BULL_FIGHT
			    	|| id == CTVisitId.DEFENSE_BASE)
			{
				id = CTVisitId.SCORE_CHALLENGE;
			}
		}

		return id;
	}
}
