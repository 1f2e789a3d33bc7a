/*
 * Drives the game's button scripts with taps and timed frames, then checks what each press
 * changed: scale and sound, sprites, objects shown or hidden, the stored play count, ad requests,
 * opened pages and the loaded level. Each fact builds its own objects through Play's helpers.
 * Delayed effects are checked by stepping Engine.Wait past their due time, with an assert before
 * it where the order matters.
 */
using ChartboostSDK;
using UnityEngine;
using Xunit;
using static Play;

public class ButtonTests {

	/// <summary>
	/// xUnit makes a new instance for every fact, so Fresh runs before each one. The exact-match
	/// asserts on Chartboost.requests and Application.openedURLs need those lists to start empty.
	/// </summary>
	public ButtonTests () { Fresh (); }

	[Fact]
	public void LevelButtonCountsAPlayStoresItAndLoadsTheLevelAfterTheRelease () {
		LevelChange button = Show (Obj ("level").AddComponent<LevelChange> ());
		button.onAnimationChange = true;
		TapAt (button.gameObject);
		// While onAnimationChange is true, the tap is expected to count no play.
		Assert.Equal (0, AppController.gamePlayed);

		button.onAnimationChange = false;
		Engine.Frame (T (TouchPhase.Began, ToScreen (0, 0)));
		// Held down, the button grows to 1.3 and plays its sound. On release it goes back to 1,
		// but the level is not loaded yet.
		Assert.Equal (1.3f, button.transform.localScale.x, 3);
		Assert.True (button.GetComponent<AudioSource> ().isPlaying);
		Engine.Frame (T (TouchPhase.Ended, ToScreen (0, 0)));
		Assert.Equal (1f, button.transform.localScale.x, 3);
		Assert.Equal (0, Application.loadedLevel);

		// After 0.3 s of empty frames the delayed step has run: one play is counted and saved, the
		// main-menu ad is shown and scene 1 is loaded.
		Engine.Wait (0.3f);
		Assert.Equal (1, AppController.gamePlayed);
		Assert.Equal (1, PlayerPrefs.GetInt ("gamePlayed"));
		Assert.Equal (new[] { "show MainMenu" }, Chartboost.requests);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void ListButtonShowsOnlyItsScroller () {
		GameObject[] scrollers = { Show (Obj ("a")), Obj ("b"), Show (Obj ("c")) };
		ItemClick click = Obj ("tab", 3, 0).AddComponent<ItemClick> ();
		click.scrollers = scrollers;
		click.index = 1;
		TapAt (Show (click).gameObject);
		Assert.Equal (new[] { false, true, false }, System.Array.ConvertAll (scrollers, g => g.activeSelf));
	}

	[Fact]
	public void NextButtonStaysHiddenUntilAllThreeStepsAreDoneThenMovesOnAndHides () {
		GameObject animated = Show (Obj ("animated", 3, 3));
		Animator animator = animated.AddComponent<Animator> ();
		btnNext next = Obj ("next").AddComponent<btnNext> ();
		next._animatior = animated;
		next.GetComponent<Collider2D> ().enabled = next.GetComponent<SpriteRenderer> ().enabled = false;
		Show (next);
		Engine.Frame ();
		// Steps 0 and 2 are done but not step 1, so the button stays hidden and a tap on it does
		// nothing.
		btnNext.work_done [0] = btnNext.work_done [2] = true;
		TapAt (next.gameObject);
		Assert.False (next.GetComponent<SpriteRenderer> ().enabled || btnNext.isNextClick);

		btnNext.work_done [1] = true;
		// One frame after the last step is marked, the renderer shows.
		Engine.Frame ();
		Assert.True (next.GetComponent<SpriteRenderer> ().enabled);
		TapAt (next.gameObject);
		Assert.True (btnNext.isNextClick);
		Assert.Equal (new[] { "move" }, animator.triggers);
		Assert.False (next.gameObject.activeSelf);
	}

	[Fact]
	public void FinishButtonShowsOneAdMovesOnAndHidesItselfAndTheScroller () {
		GameObject animated = Show (Obj ("animated", 3, 3)), scroller = Show (Obj ("scroller", -3, 3)), ad = Obj ("ad", 3, -3);
		animated.AddComponent<Animator> ();
		ad.AddComponent<ChartBoostEnd> ();
		btnNext2 finish = Obj ("finish").AddComponent<btnNext2> ();
		finish._animatior = animated;
		finish.scroller = scroller;
		finish.chartBoostEnd = ad;
		TapAt (Show (finish).gameObject);
		Assert.True (ad.activeSelf);
		Assert.Equal (new[] { "show GameLoopEnd" }, Chartboost.requests);
		Assert.Equal (new[] { "move" }, animated.GetComponent<Animator> ().triggers);
		Assert.False (finish.gameObject.activeSelf || scroller.activeSelf);
	}

	[Fact]
	public void MainMenuButtonCachesAnAdSwapsItsSpriteAndGoesToSceneOneWithBothAds () {
		LevelSwitch button = Obj ("play").AddComponent<LevelSwitch> ();
		button.isMainMenu = true;
		button.switchedLevelNumber = 1;
		button.clickedSprite = Blank (2, 2);
		button.originalSprite = Blank (2, 2);
		Show (button);
		Engine.Frame (T (TouchPhase.Began, ToScreen (0, 0)));
		Assert.Same (button.clickedSprite, button.GetComponent<SpriteRenderer> ().sprite);
		Assert.True (button.GetComponent<AudioSource> ().isPlaying);
		// By 0.1 s the pressed sprite has gone back to the original and the scene is still 0. By
		// 0.15 s the switch has happened, after one cache request and two show requests in that
		// order.
		Engine.Wait (0.1f);
		Assert.Same (button.originalSprite, button.GetComponent<SpriteRenderer> ().sprite);
		Assert.Equal (0, Application.loadedLevel);
		Engine.Wait (0.05f);
		Assert.Equal (new[] { "cache Default", "show Static", "show MainMenu" }, Chartboost.requests);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage () {
		TapAt (Show (Obj ("more").AddComponent<MoreGames> ()).gameObject);
		Assert.Equal (new[] { "market://search?q=pub:Sample+Studio" }, Application.openedURLs);
	}
}
