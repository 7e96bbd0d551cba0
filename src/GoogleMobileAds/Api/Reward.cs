/*
 * Event data holding a reward's Type string and its double Amount.
 */
using UnityEngine;

namespace GoogleMobileAds.Api {
public class Reward : System.EventArgs
{
	 public string Type { get; set; }
	 public double Amount{ get; set; }
}
}
