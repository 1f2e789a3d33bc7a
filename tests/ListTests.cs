/*
 * Drives the item list through simulated taps and touch drags. It checks which item sprite gets
 * chosen, where padlocks are drawn, how the locked-item dialog blocks input, and how drags and
 * flicks move scrollBarPosition. MakeList wires up a listener holding one sprite per item, a
 * dialog, and the list. It activates all of them and runs one frame so the list is laid out before
 * any touch. Cell turns a cell index into a screen point on a 720-high screen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class ListTests {

	ItemButtonScroller2 list;
	ItemListener listener;
	GameObject[] spriteChange;
	/// <summary>
	/// Padlock draws are found by comparing each drawn style against this instance by reference.
	/// </summary>
	GUIStyle padlock = new GUIStyle ();

	public ListTests () { Fresh (); }

	/// <summary>
	/// A one-column vertical list at the screen's top left: cells 100 high with a 10 margin, so
	/// cell i spans GUI y 10+110i to 110+110i. With unlock numbers, the list is locked.
	/// </summary>
	void MakeList (int items, float height, int[] unlock = null) {
		// Both objects should receive the chosen sprite. Shown reads only the first one.
		spriteChange = new[] { Show (Obj ("change1")), Show (Obj ("change2")) };
		GameObject item = Obj ("item");
		item.AddComponent<DragableItems> ().SpriteChange = spriteChange;
		listener = item.AddComponent<ItemListener> ();
		listener.dragableItems = item.GetComponent<DragableItems> ();
		// Each blank sprite is a separate instance, so Assert.Same can tell which item was chosen.
		listener.itemSprites = Enumerable.Range (0, items).Select (i => Blank (4, 4)).ToArray ();
		Show (listener);

		GameObject dialog = Obj ("dialog");
		dialog.AddComponent<dialogText> ().bubbleStyle = new GUISkin { customStyles = new[] { new GUIStyle () } };

		List<GUIStyle> styles = Enumerable.Range (0, items).Select (i => new GUIStyle { normal = { background = new Texture2D (100, 100) } }).ToList ();
		// When unlock numbers are given, the padlock style goes last, after the item styles.
		if (unlock != null) styles.Add (padlock);
		list = Obj ("list").AddComponent<ItemButtonScroller2> ();
		list.optionsSkin = new GUISkin { customStyles = styles.ToArray () };
		list.rowSelectedStyle = new GUIStyle ();
		list.windowSize = new Vector2 (200, height);
		list.buttonMargin = new Vector2 (10, 10);
		list.listener = item;
		list.isItemsLock = unlock != null;
		list.UnlockNumber = unlock;
		list.dialog = dialog;
		list.tick = new[] { Obj ("tick") };
		// work_done is static, so it is reset to three false flags before each test.
		btnNext.work_done = new bool[3];
		Show (list);
		Engine.Frame ();
	}

	/// <summary>
	/// x 60 is the 10 margin plus half a 100-wide cell. The GUI y of the cell centre, 60+110i, is
	/// flipped against the 720-high screen, so cell 1 maps to 720-170 = 550.
	/// </summary>
	static Vector2 Cell (int i) { return new Vector2 (60, 720 - (60 + 110 * i)); }

	Sprite Shown () { return spriteChange [0].GetComponent<SpriteRenderer> ().sprite; }

	[Fact]
	public void ChoosingAnUnlockedItemPutsItsSpriteOnTheDragableItemsAndTicksTheList () {
		// Item 1 has the number 9, which is above the play count, yet it is chosen. In these tests
		// the first three items open no matter what their numbers are.
		MakeList (4, 720, new[] { 0, 9, 0, 9 });
		Engine.Tap (Cell (1));
		Assert.All (spriteChange, g => Assert.Same (listener.itemSprites [1], g.GetComponent<SpriteRenderer> ().sprite));
		Assert.True (list.tick [0].activeSelf);
		// Choosing an item sets only the first of the three flags.
		Assert.Equal (new[] { true, false, false }, btnNext.work_done);
	}

	[Fact]
	public void PadlocksAreDrawnCentredOnTheButtonsOfItemsLockedByTheUnlockRule () {
		// With 2 plays, item 4 (which needs 2) opens, and items 3 and 5 (which need 9) stay
		// locked.
		PlayerPrefs.SetInt ("gamePlayed", 2);
		MakeList (6, 720, new[] { 9, 9, 9, 9, 2, 9 });
		List<GUI.Drawn> drawn = GUI.drawn.Where (d => d.kind == "Button").ToList ();
		List<int> locked = new List<int> ();
		for (int i = 1; i < drawn.Count; i++) {
			// Each padlock is drawn right after its button, so the draw just before it is that
			// button.
			if (drawn [i].style != padlock) continue;
			Rect button = drawn [i - 1].rect, lockRect = drawn [i].rect;
			Assert.Equal (button.x + button.width / 2, lockRect.x + lockRect.width / 2, 3);
			Assert.Equal (button.y + button.height / 2, lockRect.y + lockRect.height / 2, 3);
			// A cell's GUI y is 10+110i, so dividing by 110 gives i back. For example, 340/110
			// gives 3.
			locked.Add ((int)(button.y / 110));
		}
		Assert.Equal (new[] { 3, 5 }, locked);
	}

	[Fact]
	public void LockedItemOpensTheDialogWithThePlaysNeededAndBlocksInputUntilTheCross () {
		PlayerPrefs.SetInt ("gamePlayed", 2);
		MakeList (4, 720, new[] { 0, 0, 0, 9 });
		btncross cross = Obj ("cross", 5, 0).AddComponent<btncross> ();
		cross.dbox = list.dialog;
		Show (cross);

		Engine.Tap (Cell (3));
		Assert.True (AppController.isDialogue);
		// 9 needed minus 2 played gives 7. The text is compared exactly, spacing included.
		Assert.Equal ("Play 7 times to unlock\n\n           this item", GUI.drawn.Single (d => d.kind == "Label").text);
		// While the dialog is open, a tap on an open item is ignored.
		Engine.Tap (Cell (0));
		Assert.NotSame (listener.itemSprites [0], Shown ());

		TapAt (cross.gameObject);
		Assert.False (list.dialog.activeSelf);
		Engine.Tap (Cell (0));
		Assert.Same (listener.itemSprites [0], Shown ());
	}

	[Fact]
	public void ATapOnAnEmptyCellOfAPartFilledLastRowChoosesNothing () {
		MakeList (3, 720, new[] { 0, 0, 0 });
		// Two items per row leaves item 2 alone on the second row. The extra frame lays the list
		// out again.
		list.parallelItems = 2;
		Engine.Frame ();
		// GUI point (170, 170) falls in the second column of the second row, which is empty.
		Engine.Tap (new Vector2 (170, 720 - 170));
		Assert.False (AppController.isDialogue);
		Assert.False (list.tick [0].activeSelf);
		// GUI y 60 is the first row, second column, which holds item 1.
		Engine.Tap (new Vector2 (170, 720 - 60));
		Assert.Same (listener.itemSprites [1], Shown ());
	}

	[Fact]
	public void MovesOverFivePixelsScrollInsteadOfTappingAndATapThenPicksTheCellAtTheNewPosition () {
		// Six 110-high cells need 670 pixels, more than the 300-high window, so the list can
		// scroll. No unlock numbers means nothing is locked.
		MakeList (6, 300);
		Engine.Frame (T (TouchPhase.Began, Cell (0)));
		// A 5-pixel move still counts as a tap, so item 0 is chosen and the list does not scroll.
		Engine.Frame (T (TouchPhase.Moved, Cell (0), 0, 5));
		Engine.Frame (T (TouchPhase.Ended, Cell (0)));
		Assert.Same (listener.itemSprites [0], Shown ());
		Assert.Equal (0, list.scrollBarPosition.y);

		Engine.Frame (T (TouchPhase.Began, Cell (2)));
		// A 110-pixel drag scrolls by exactly one cell. The release after the drag chooses
		// nothing.
		Engine.Frame (T (TouchPhase.Moved, Cell (1), 0, 110));
		Engine.Frame (T (TouchPhase.Moved, Cell (1)));
		Engine.Frame (T (TouchPhase.Ended, Cell (1)));
		Assert.Same (listener.itemSprites [0], Shown ());
		Assert.Equal (110, list.scrollBarPosition.y);

		// With the content shifted one cell, the point of cell 0 now hits item 1.
		Engine.Tap (Cell (0));
		Assert.Same (listener.itemSprites [1], Shown ());
	}

	[Fact]
	public void AFlickKeepsScrollingSlowerEachFrameAndStopsWithinTheInertiaDuration () {
		MakeList (10, 300);
		Engine.Frame (T (TouchPhase.Began, Cell (2)));
		// The finger moves 30 pixels in one frame, from cell 2's screen y of 440 to 470, and lets
		// go.
		Engine.Frame (T (TouchPhase.Moved, new Vector2 (60, 470), 0, 30));
		Engine.Frame (T (TouchPhase.Ended, new Vector2 (60, 470)));
		List<float> steps = new List<float> ();
		// This samples one second of frames and records how far the scroll moves on each one.
		for (float last = list.scrollBarPosition.y, t = 0; t < 1; t += Time.deltaTime) {
			Engine.Frame ();
			steps.Add (list.scrollBarPosition.y - last);
			last = list.scrollBarPosition.y;
		}
		// moving is the number of frames up to and including the last one that scrolled.
		int moving = steps.FindLastIndex (s => s > 0) + 1;
		Assert.InRange (moving * Time.deltaTime, 0.3f, list.inertiaDuration);
		// Each moving frame must scroll strictly less than the frame before it.
		for (int i = 1; i < moving; i++) Assert.True (steps [i] < steps [i - 1]);
		Assert.All (steps.Skip (moving), s => Assert.Equal (0, s));
	}
}
