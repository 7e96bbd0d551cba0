/*
 * Event data carrying the CustomNativeTemplateAd for a custom native ad event.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class CustomNativeEventArgs: System.EventArgs
	{
		public CustomNativeTemplateAd nativeAd { get; set; }
	}
}
