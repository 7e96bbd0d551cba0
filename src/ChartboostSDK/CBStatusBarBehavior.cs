/*
 * Three status bar behaviors, numbered 0 to 2 from Ignore to Respect.
 */
namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}
}
