using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Touch and ad helpers for the game's scripts; touch 0 is read in world space through Camera.main.
/// </summary>
public static class Utility {

	public static bool isTouched () {
		return Input.touchCount > 0;
	}

	/// <summary>
	/// True only in the frame a touch begins inside the collider, so one tap acts once.
	/// </summary>
	public static bool isClicked_2D (Collider2D collider) {
		if (!isTouched () || Input.GetTouch (0).phase != TouchPhase.Began) {
			return false;
		}
		return System.Array.IndexOf (Physics2D.OverlapPointAll (getPositionVector2 ()), collider) >= 0;
	}

	public static Vector2 getPositionVector2 () {
		return Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
	}

	/// <summary>
	/// With no such touch, Canceled: never Ended, so no button takes it for a release.
	/// </summary>
	public static TouchPhase getTouched_Phase2D (int index) {
		if (index < Input.touchCount) {
			return Input.GetTouch (index).phase;
		}
		return TouchPhase.Canceled;
	}

	public static void ShowAds (CBLocation location) {
		Chartboost.showInterstitial (location);
	}

	public static void CacheInterStitial () {
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
}
