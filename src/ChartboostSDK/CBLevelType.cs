/*
 * Level kinds numbered from 1, so HIGHEST_LEVEL_REACHED is 1 and OTHER_NONSEQUENTIAL is 5.
 */
namespace ChartboostSDK
{
	public enum CBLevelType
	{
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA,
		CHARACTER_LEVEL,
		OTHER_SEQUENTIAL,
		OTHER_NONSEQUENTIAL
	}
}
