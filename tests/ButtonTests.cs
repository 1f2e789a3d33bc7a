using ChartboostSDK;
using UnityEngine;
using Xunit;
using static Play;

public class ButtonTests {

	public ButtonTests () { Fresh (); }

	[Fact]
	public void LevelButtonCountsAPlayStoresItAndLoadsTheLevelAfterTheRelease () {
		LevelChange button = Show (Obj ("level").AddComponent<LevelChange> ());
		button.onAnimationChange = true;
		TapAt (button.gameObject);
		Assert.Equal (0, AppController.gamePlayed);

		button.onAnimationChange = false;
		Engine.Frame (T (TouchPhase.Began, ToScreen (0, 0)));
		Assert.Equal (1.3f, button.transform.localScale.x, 3);
		Assert.True (button.GetComponent<AudioSource> ().isPlaying);
		Engine.Frame (T (TouchPhase.Ended, ToScreen (0, 0)));
		Assert.Equal (1f, button.transform.localScale.x, 3);
		Assert.Equal (0, Application.loadedLevel);

		Wait (0.3f);
		Assert.Equal (1, AppController.gamePlayed);
		Assert.Equal (1, PlayerPrefs.GetInt ("gamePlayed"));
		Assert.Equal (new[] { "show MainMenu" }, Chartboost.requests);
		Assert.Equal (1, Application.loadedLevel);
	}
}
