/*
 * Banner contract: CreateBannerView takes the ad unit id, size and AdPosition. LoadAd, show, hide
 * and destroy then act on that view, and five events report loading, failure, opening, closing and
 * leaving the app.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IBannerClient
	{
		event EventHandler<EventArgs> OnAdLoaded;

		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<EventArgs> OnAdOpening;

		event EventHandler<EventArgs> OnAdClosed;

		event EventHandler<EventArgs> OnAdLeavingApplication;

		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		void LoadAd(AdRequest request);

		void ShowBannerView();

		void HideBannerView();

		void DestroyBannerView();
	}
}
