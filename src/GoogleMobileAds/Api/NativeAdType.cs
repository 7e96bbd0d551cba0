/*
 * Native ad kinds; CustomTemplate is the only value.
 */
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate
	}
}
