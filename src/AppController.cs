using UnityEngine;

/// <summary>
/// The game's shared state, and the scaling of layouts made for a 1280×720 screen to the real one.
/// </summary>
public static class AppController {

	public static bool isDialogue;
	public static bool IsSound = true;
	public static bool music = true;
	public static int gamePlayed;
	public static int flavourNumber;
	public static bool fridgeOpened;
	public static bool timerEnd;
	public static bool buttonClickable;

	/// <summary>
	/// Loads the plays counted so far, which LevelChange stores under "gamePlayed".
	/// </summary>
	public static void getStoreItem () {
		gamePlayed = PlayerPrefs.GetInt ("gamePlayed");
	}

	public static float getMWidth (float width) {
		return width * Screen.width / 1280f;
	}

	public static float getMHeight (float height) {
		return height * Screen.height / 720f;
	}

	/// <summary>
	/// Back from this screen's width to the design's.
	/// </summary>
	public static float getRWidth (float width) {
		return width * 1280f / Screen.width;
	}
}
