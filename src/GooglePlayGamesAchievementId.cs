/*
 * Achievement ids, each labelled with its key. The local and user clear members share the values
 * 50 and 100, so a number alone can't tell them apart.
 */
using UnityEngine;

public enum GooglePlayGamesAchievementId {
	[Cross.EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_50")]
	LocalStageClear50 = 50,
	[Cross.EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_100")]
	LocalStageClear100 = 100,
	[Cross.EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_50")]
	UserStageClear50 = 50,
	[Cross.EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_100")]
	UserStageClear100 = 100,
	[Cross.EnumLabel("ACHIEVEMENT_ID_STAGE_CREATE")]
	StageCreate = 1,
}
