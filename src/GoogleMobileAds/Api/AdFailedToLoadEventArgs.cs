/*
 * Event data carrying a Message string for an ad that failed to load.
 */
using UnityEngine;
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs: System.EventArgs
	{
		public string Message{ get; set ; }
	}
}
