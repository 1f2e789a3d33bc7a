// STAND-IN of the Chartboost ad service, not its SDK: it shows no ad. Each request to cache or to
// show an interstitial is recorded in Chartboost.requests, in order, and logged.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {

	public enum CBLocation { Default, MainMenu, GameLoopEnd, Static }

	public static class Chartboost {
		public static readonly List<string> requests = new List<string> ();

		public static void cacheInterstitial (CBLocation location) { Request ("cache", location); }
		public static void showInterstitial (CBLocation location) { Request ("show", location); }

		static void Request (string kind, CBLocation location) {
			requests.Add (kind + " " + location);
			Debug.Log ("Chartboost: " + kind + " interstitial at " + location);
		}
	}
}
