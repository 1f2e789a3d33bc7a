using UnityEngine;
using ChartboostSDK;

public class ChartBoostEnd : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Awake runs once, when this object first becomes active, so one ad is shown.
		Utility.ShowAds (CBLocation.GameLoopEnd);
	}
}
