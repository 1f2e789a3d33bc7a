using System;
using ChartboostSDK;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Builds objects as a scene would and plays touches on them, frame by frame.</summary>
static class Play {

	/// <summary>A fresh scene 0 and the game's state as a new install has it.</summary>
	public static void Fresh () {
		Engine.Reset ();
		Chartboost.requests.Clear ();
		AppController.isDialogue = false;
		AppController.IsSound = AppController.music = true;
		AppController.gamePlayed = 0;
	}

	/// <summary>
	/// An object at a world point with a collider of that size, a sprite renderer and an audio source;
	/// it stays inactive, so Awake waits until the caller has set its fields and calls Show.
	/// </summary>
	public static GameObject Obj (string name, float x = 0, float y = 0, float w = 1, float h = 1) {
		GameObject g = new GameObject (name);
		g.SetActive (false);
		g.transform.position = new Vector3 (x, y, 0);
		g.AddComponent<Collider2D> ().size = new Vector2 (w, h);
		g.AddComponent<SpriteRenderer> ().sprite = Blank (4, 4);
		g.AddComponent<AudioSource> ();
		return g;
	}

	public static T Show<T> (T component) where T : Component {
		Show (component.gameObject);
		return component;
	}

	public static GameObject Show (GameObject g) {
		g.SetActive (true);
		return g;
	}

	public static Sprite Blank (int w, int h) {
		return Sprite.Create (new Texture2D (w, h), new Rect (0, 0, w, h), new Vector2 (0.5f, 0.5f), 100);
	}

	public static Vector2 ToScreen (float worldX, float worldY) {
		return Camera.main.WorldToScreenPoint (new Vector3 (worldX, worldY, 0));
	}

	public static Touch T (TouchPhase phase, Vector2 screen, float dx = 0, float dy = 0) {
		return new Touch { phase = phase, position = screen, deltaPosition = new Vector2 (dx, dy), deltaTime = Time.deltaTime };
	}

	public static void TapAt (GameObject g, float wait = 0.5f) {
		Engine.Tap (ToScreen (g.transform.position.x, g.transform.position.y));
		Engine.Wait (wait);
	}
}
