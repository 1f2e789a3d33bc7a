/*
 * Checks the drag scripts frame by frame. A DragableItems object follows touch 0 at the offset
 * where it was grabbed. A genericDrag tool goes back to its start whether or not it is dropped on
 * its marker. Dropped on the marker, it starts the work that later enables the cutter and changes
 * the tutorial image.
 */
using UnityEngine;
using Xunit;
using static Play;

public class DragTests {

	public DragTests () { Fresh (); }

	[Fact]
	public void AnItemFollowsTouchZeroWithItsGrabOffsetAndStaysWhereDropped () {
		DragableItems item = Show (Obj ("item").AddComponent<DragableItems> ());
		// The item is grabbed at (0.3, 0.2), so moving the touch to (2, 1) puts it at (1.7, 0.8):
		// the grab offset is kept.
		Engine.Frame (T (TouchPhase.Began, ToScreen (0.3f, 0.2f)));
		Engine.Frame (T (TouchPhase.Moved, ToScreen (2, 1)));
		Assert.Equal (1.7f, item.transform.position.x, 3);
		Assert.Equal (0.8f, item.transform.position.y, 3);
		Engine.Frame (T (TouchPhase.Ended, ToScreen (2, 1)));
		// A touch that begins away from the item leaves it where it was dropped.
		Engine.Frame (T (TouchPhase.Began, ToScreen (-3, -3)));
		Engine.Frame (T (TouchPhase.Moved, ToScreen (-2, -2)));
		Assert.Equal (1.7f, item.transform.position.x, 3);
	}

	[Fact]
	public void AToolMissingItsMarkerGoesBackAndOnItGoesBackTooThenEnablesTheCutterAndChangesTheTutorialImage () {
		TutorialImage tutorial = Show (Obj ("milkTutorial", 0, 3).AddComponent<TutorialImage> ());
		tutorial.nextImage = Blank (2, 2);
		GameObject marker = Show (Obj ("marker", 3, 0));
		Animator markerAnimator = marker.AddComponent<Animator> ();
		Collider2D cutter = Show (Obj ("cutter", 0, -3)).GetComponent<Collider2D> ();
		cutter.enabled = false;
		GameObject indicator = Obj ("indicator"), helper = Obj ("helper");

		GameObject tool = Obj ("tool", -3, 0);
		tool.GetComponent<SpriteRenderer> ().enabled = false;
		tool.AddComponent<Animator> ();
		MarkerListner reciever = tool.AddComponent<MarkerListner> ();
		reciever.marker = marker;
		reciever.markerAnimator = markerAnimator;
		reciever.cutterCollider = cutter;
		genericDrag drag = tool.AddComponent<genericDrag> ();
		drag.needIndicator = drag.istutorial = true;
		drag.Indicator = indicator;
		drag.helper = helper;
		drag.reciever = reciever;
		Show (tool);

		// Dropped at the origin, away from the marker at (3, 0): indicator and helper show only
		// while dragging, and the tool returns to x = -3.
		Engine.Frame (T (TouchPhase.Began, ToScreen (-3, 0)));
		Engine.Frame (T (TouchPhase.Moved, ToScreen (0, 0)));
		Assert.True (indicator.activeSelf && helper.activeSelf);
		Engine.Frame (T (TouchPhase.Ended, ToScreen (0, 0)));
		Assert.False (indicator.activeSelf || helper.activeSelf);
		Assert.True (marker.activeSelf);
		Assert.Equal (-3, tool.transform.position.x);

		// Dropped on the marker, the tool still goes back, the marker hides, the helper and the
		// tool's sprite show, and the marker's animator gets a single start trigger.
		Engine.Frame (T (TouchPhase.Began, ToScreen (-3, 0)));
		Engine.Frame (T (TouchPhase.Ended, ToScreen (3, 0)));
		Assert.Equal (-3, tool.transform.position.x);
		Assert.False (marker.activeSelf);
		Assert.True (helper.activeSelf && tool.GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal (new[] { "start" }, markerAnimator.triggers);
		// The cutter is enabled after 2.2 s but by 2.4 s, and the tutorial image changes with it.
		Engine.Wait (2.2f);
		Assert.False (cutter.enabled);
		Engine.Wait (0.2f);
		Assert.True (cutter.enabled);
		Assert.Same (tutorial.nextImage, tutorial.GetComponent<SpriteRenderer> ().sprite);
	}
}
