/*
 * Checks that once eating is allowed, a tap on the food clears a bite-shaped hole of transparent
 * pixels in the sprite's texture while the source art stays whole. MakeFood builds and activates
 * the food, and Cleared lists its transparent pixels in the same order as the bite array so the
 * two compare directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class EatTests {

	public EatTests () { Fresh (); }

	/// <summary>
	/// Food 200×200 pixels (2 world units) at the centre, bitten with a 20×20 shape whose middle
	/// 10×10 is transparent; a tap 10 pixels up and right of the centre clears pixels 105 to 114.
	/// </summary>
	static readonly (int, int)[] bite = (from x in Enumerable.Range (105, 10) from y in Enumerable.Range (105, 10) select (x, y)).ToArray ();

	/// <summary>
	/// The food is 2 world units wide at 100 pixels per unit, which matches the 200-pixel art, so
	/// one world unit equals 100 texture pixels.
	/// </summary>
	static Texture2D MakeFood (Texture2D art) {
		GameObject food = Obj ("food", 0, 0, 2, 2);
		food.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (art, new Rect (0, 0, 200, 200), new Vector2 (0.5f, 0.5f), 100);
		Eating eating = food.AddComponent<Eating> ();
		eating.dummyTexture = new Texture2D (20, 20);
		// Pixels 5 to 14 on each axis make up the transparent 10×10 middle of the 20×20 bite
		// shape.
		for (int x = 5; x < 15; x++)
			for (int y = 5; y < 15; y++) eating.dummyTexture.SetPixel (x, y, new Color (0, 0, 0, 0));
		// The object is activated only after its fields are set. The texture it returns is checked
		// separately from art, and the first test shows the art itself is never cleared.
		return Show (eating).GetComponent<SpriteRenderer> ().sprite.texture;
	}

	static IEnumerable<(int, int)> Cleared (Texture2D t) {
		// Only fully transparent pixels count. Because x is the outer loop and y the inner, the
		// order matches the bite array.
		return from x in Enumerable.Range (0, t.width) from y in Enumerable.Range (0, t.height) where t.GetPixel (x, y).a == 0 select (x, y);
	}

	[Fact]
	public void TheEatButtonAllowsBitesAndShowsTheAnimationWhichAClickHidesAndEachTapBitesACopy () {
		GameObject scroller = Obj ("scroller", -5, 3), animation = Obj ("animation", 0, 3);
		animEnd end = animation.AddComponent<animEnd> ();
		end.scroller = scroller;
		end.EatitAnimationObj = animation;
		btnEateClick eat = Obj ("eat", 5, -2).AddComponent<btnEateClick> ();
		eat.EatItAnimatorObj = animation;
		Show (eat);
		Texture2D art = new Texture2D (200, 200), food = MakeFood (art);

		// This tap comes before the eat button, so it must clear nothing.
		Engine.Tap (ToScreen (0.1f, 0.1f));
		Assert.Empty (Cleared (food));
		TapAt (eat.gameObject);
		Assert.True (animation.activeSelf);
		animation.SendMessage ("AvtiveScroller");
		Assert.True (scroller.activeSelf);

		// 0.1 world units is 10 pixels from the centre pixel 100, giving 110. The 20-pixel shape
		// then starts at 100, and its middle 5 to 14 lands on pixels 105 to 114.
		Engine.Tap (ToScreen (0.1f, 0.1f));
		Assert.False (animation.activeSelf);
		Assert.Equal (bite, Cleared (food));
		Assert.Empty (Cleared (art));
	}

	[Fact]
	public void ABiteOnAnother16By9ScreenClearsTheSamePixels () {
		// This is a different resolution with the same 16:9 ratio. Eating is allowed directly
		// here, without going through the button.
		UnityEngine.Screen.width = 1920;
		UnityEngine.Screen.height = 1080;
		btnEateClick.isEatAllow = true;
		Texture2D food = MakeFood (new Texture2D (200, 200));
		Engine.Tap (ToScreen (0.1f, 0.1f));
		Assert.Equal (bite, Cleared (food));
	}
}
