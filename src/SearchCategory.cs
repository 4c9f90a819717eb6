/// <summary>
/// Sort orders for stage searches, numbered from one, so zero has no name.
/// </summary>
public enum SearchCategory
{
	Rating = 1,//評価順
	New = 2,//発売日順
	Play = 3,//プレイ数が多い順
	Difficulty = 4,//難しいレベルが高い順
	Favorites = 5,//お気に入り順
}
