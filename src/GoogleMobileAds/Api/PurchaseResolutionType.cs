/*
 * Outcomes passed to ICustomInAppPurchase.RecordResolution, with Failure as the zero value.
 */
namespace GoogleMobileAds.Api
{
	public enum PurchaseResolutionType
	{
		Failure,
		Success,
		Cancelled,
		InvalidProduct
	}
}
