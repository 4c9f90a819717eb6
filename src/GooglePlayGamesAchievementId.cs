/*
 * Achievement ids, each labelled with its key. Each member has its own value, so a value leads to
 * one label.
 */
using UnityEngine;

public enum GooglePlayGamesAchievementId {
	[Cross.EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_50")]
	LocalStageClear50 = 50,
	[Cross.EnumLabel("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_100")]
	LocalStageClear100 = 100,
	[Cross.EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_50")]
	UserStageClear50 = 150,
	[Cross.EnumLabel("ACHIEVEMENT_ID_USER_STAGE_CLEAR_100")]
	UserStageClear100 = 200,
	[Cross.EnumLabel("ACHIEVEMENT_ID_STAGE_CREATE")]
	StageCreate = 1,
}
