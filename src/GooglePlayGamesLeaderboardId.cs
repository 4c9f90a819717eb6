/*
 * One leaderboard id, valued zero and labelled with its key name.
 */
using UnityEngine;

public enum GooglePlayGamesLeaderboardId
{
	[Cross.EnumLabel("LEADERBOARD_ID_USER_STAGE_CLEAR")]
	UserStageClear = 0,
}
