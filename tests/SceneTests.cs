/*
 * Loads scenes that have a camera and a MultiRezAll object. It checks what that object resets on
 * start, the 16:9 aspect it sets, and what the Escape key does in different scenes, plus how
 * SoundInit plays music. Scene loads the level first and then adds the camera and activates
 * MultiRezAll, so the object starts in the new level with whatever flags the test set beforehand.
 */
using ChartboostSDK;
using UnityEngine;
using Xunit;
using static Play;

public class SceneTests {

	public SceneTests () { Fresh (); }

	static MultiRezAll Scene (int level) {
		Application.LoadLevel (level);
		new GameObject ("Main Camera").AddComponent<Camera> ();
		return Show (new GameObject ("rez").AddComponent<MultiRezAll> ());
	}

	[Fact]
	public void SceneStartClearsTheFlagsAndSets16By9AndBackFromSceneTwoShowsAnAd () {
		// Every flag starts out true, so the assertion below shows that scene 2 clears each one.
		AppController.isDialogue = AppController.fridgeOpened = AppController.timerEnd = AppController.buttonClickable = true;
		AppController.flavourNumber = 3;
		UnityEngine.Screen.width = 1024;
		UnityEngine.Screen.height = 768;
		Scene (2);
		Assert.False (AppController.isDialogue || AppController.fridgeOpened || AppController.timerEnd || AppController.buttonClickable);
		Assert.Equal (0, AppController.flavourNumber);
		Engine.Frame ();
		// The camera is forced to 16:9 even on a 4:3 screen of 1024×768.
		Assert.Equal (16f / 9f, Camera.main.aspect);
		Input.keysUp.Add (KeyCode.Escape);
		Engine.Frame ();
		// Escape from scene 2 requests one MainMenu ad and loads scene 1.
		Assert.Equal (new[] { "show MainMenu" }, Chartboost.requests);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LaterScenesKeepTheFlavourAndBackFromSceneZeroDoesNothing () {
		AppController.flavourNumber = 3;
		Scene (3);
		Assert.Equal (3, AppController.flavourNumber);
		Input.keysUp.Add (KeyCode.Escape);
		Engine.Frame ();
		// Escape from scene 3 goes back one level without an ad, and from scene 0 it leaves the
		// level unchanged.
		Assert.Equal (2, Application.loadedLevel);
		Scene (0);
		Input.keysUp.Add (KeyCode.Escape);
		Engine.Frame ();
		Assert.Equal (0, Application.loadedLevel);
		Assert.Empty (Chartboost.requests);
	}

	[Fact]
	public void MusicStartsOnceLoopingAndLivesOnAcrossSceneLoads () {
		// The static flag is reset so that this object counts as the first music object.
		SoundInit.AudioBegin = false;
		GameObject music = new GameObject ("music");
		music.SetActive (false);
		music.AddComponent<SoundInit> ().SoundClip = new AudioClip ();
		Show (music);
		AudioSource source = music.GetComponent<AudioSource> ();
		Assert.True (source.isPlaying && source.loop);
		Assert.Equal (0.8f, source.volume);
		Assert.Same (music.GetComponent<SoundInit> ().SoundClip, source.clip);

		Application.LoadLevel (1);
		Assert.Same (music, GameObject.Find ("music"));
		// A second SoundInit after the first has begun gets no AudioSource, so the music is not
		// started again.
		GameObject again = new GameObject ("music2");
		again.AddComponent<SoundInit> ();
		Assert.Null (again.GetComponent<AudioSource> ());
	}
}
