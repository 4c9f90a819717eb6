/*
 * History categories numbered one to five, so zero has no name.
 */
namespace Cross
{
	public enum CommonHistoryType
	{
		Stage = 1,
		UserData = 2,
		Retry = 3,
		PlayCount = 4,
		Arcade = 5,
	}
}
