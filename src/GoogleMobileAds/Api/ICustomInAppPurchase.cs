/*
 * A purchase that exposes its product id and accepts an outcome from PurchaseResolutionType.
 */
namespace GoogleMobileAds.Api
{
	public interface ICustomInAppPurchase
	{
		string ProductId { get; }

		void RecordResolution(PurchaseResolutionType resolution);
	}
}
