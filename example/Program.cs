// Does the Unity engine's part, through the engine stand-in in stubs/: builds one play scene in
// code, as the scene file would, with blank placeholder textures for the art, then plays a short
// series of touches on it and prints what comes out. The scripts' own log lines print as they run.
using System.Linq;
using ChartboostSDK;
using UnityEngine;

Engine.Reset ();

// An object at a world point (the screen is 12.8 × 7.2 units around the centre), inactive until
// Show, so Awake sees the fields set here.
GameObject Obj (string name, float x, float y, float size = 1) {
	GameObject g = new GameObject (name);
	g.SetActive (false);
	g.transform.position = new Vector3 (x, y, 0);
	g.AddComponent<Collider2D> ().size = new Vector2 (size, size);
	g.AddComponent<SpriteRenderer> ().sprite = Art (name, 100, 100);
	g.AddComponent<AudioSource> ();
	return g;
}
void Show (params GameObject[] objects) { foreach (GameObject g in objects) g.SetActive (true); }
Sprite Art (string name, int w, int h) {
	Sprite s = Sprite.Create (new Texture2D (w, h), new Rect (0, 0, w, h), new Vector2 (0.5f, 0.5f), 100);
	s.name = name;
	return s;
}
void TapAt (GameObject g, float wait) {
	Engine.Tap (Camera.main.WorldToScreenPoint (g.transform.position));
	Engine.Wait (wait);
}

GameObject rez = Obj ("rez", 0, 6);
rez.AddComponent<MultiRezAll> ();
GameObject music = Obj ("music", 0, 6);
music.AddComponent<SoundInit> ().SoundClip = new AudioClip { name = "theme" };

// The item list down the left edge: items 0 to 2 always open, 3 and 4 locked for 5 plays.
GameObject cup = Obj ("cup", 0, 2.5f), spoon = Obj ("spoon", 0, 3.2f);
GameObject holder = Obj ("holder", -3, 0);
DragableItems dragable = holder.AddComponent<DragableItems> ();
dragable.SpriteChange = new[] { cup, spoon };
ItemListener listener = holder.AddComponent<ItemListener> ();
listener.dragableItems = dragable;
listener.itemSprites = Enumerable.Range (0, 5).Select (i => Art ("item " + i, 4, 4)).ToArray ();
GameObject dialog = Obj ("dialog", -1, 1), cross = Obj ("cross", 3, 1);
dialog.AddComponent<dialogText> ().bubbleStyle = new GUISkin { customStyles = new[] { new GUIStyle () } };
cross.AddComponent<btncross> ().dbox = dialog;
GameObject list = Obj ("list", 0, 6);
ItemButtonScroller2 scroller = list.AddComponent<ItemButtonScroller2> ();
// Five items and, last, the padlock style.
scroller.optionsSkin = new GUISkin { customStyles = Enumerable.Range (0, 6).Select (i => new GUIStyle { normal = { background = new Texture2D (100, 100) } }).ToArray () };
scroller.rowSelectedStyle = new GUIStyle ();
scroller.windowSize = new Vector2 (120, 720);
scroller.buttonMargin = new Vector2 (10, 10);
scroller.listener = holder;
scroller.isItemsLock = true;
scroller.UnlockNumber = new[] { 0, 0, 0, 5, 5 };
scroller.index = 3;
scroller.dialog = dialog;

// The eat button, its animation, and the food with a 20 × 20 bite shape, clear in its middle.
GameObject eat = Obj ("eat", 5, -3), animation = Obj ("eat animation", 0, 6), food = Obj ("food", 2, 0, 2);
eat.AddComponent<btnEateClick> ().EatItAnimatorObj = animation;
animEnd end = animation.AddComponent<animEnd> ();
end.scroller = list;
end.EatitAnimationObj = animation;
food.GetComponent<SpriteRenderer> ().sprite = Art ("food", 200, 200);
Eating eating = food.AddComponent<Eating> ();
eating.dummyTexture = new Texture2D (20, 20);
for (int i = 5; i < 15; i++)
	for (int j = 5; j < 15; j++) eating.dummyTexture.SetPixel (i, j, new Color (0, 0, 0, 0));

// The tool, its marker, the cutter it enables and the tutorial image it changes.
GameObject tutorial = Obj ("milkTutorial", -2, 2.5f), marker = Obj ("marker", 2, -2.5f), cutter = Obj ("cutter", 0, -3.2f);
tutorial.AddComponent<TutorialImage> ().nextImage = Art ("tutorial step 2", 4, 4);
cutter.GetComponent<Collider2D> ().enabled = false;
GameObject tool = Obj ("tool", -2, -2.5f);
tool.AddComponent<Animator> ();
MarkerListner reciever = tool.AddComponent<MarkerListner> ();
reciever.marker = marker;
reciever.markerAnimator = marker.AddComponent<Animator> ();
reciever.cutterCollider = cutter.GetComponent<Collider2D> ();
genericDrag drag = tool.AddComponent<genericDrag> ();
drag.reciever = reciever;
drag.dragSprite = Art ("tool in hand", 4, 4);
GameObject level = Obj ("level", 5.5f, 3);
level.AddComponent<LevelChange> ();

Show (rez, music, tutorial, cup, spoon, holder, cross, list, eat, food, marker, cutter, tool, level);
Engine.Frame ();

System.Console.WriteLine ("-- tap item 1 in the list");
Engine.Tap (new Vector2 (60, 720 - 170));
System.Console.WriteLine ("cup shows " + cup.GetComponent<SpriteRenderer> ().sprite.name);

System.Console.WriteLine ("-- tap locked item 3");
Engine.Tap (new Vector2 (60, 720 - 390));
System.Console.WriteLine ("dialog says: " + GUI.drawn.Single (d => d.kind == "Label").text.Replace ("\n\n           ", " "));
TapAt (cross, 0.3f);
System.Console.WriteLine ("dialog open: " + dialog.activeSelf);

System.Console.WriteLine ("-- press eat, then bite the food");
TapAt (eat, 0.4f);
System.Console.WriteLine ("eat animation shown: " + animation.activeSelf);
animation.SendMessage ("AvtiveScroller");
TapAt (food, 0);
Texture2D bitten = food.GetComponent<SpriteRenderer> ().sprite.texture;
int cleared = Enumerable.Range (0, 200 * 200).Count (p => bitten.GetPixel (p % 200, p / 200).a == 0);
System.Console.WriteLine ("bite taken: " + cleared + " pixels cleared; eat animation shown: " + animation.activeSelf);

System.Console.WriteLine ("-- drag the tool onto its marker");
Engine.Frame (new Touch { phase = TouchPhase.Began, position = Camera.main.WorldToScreenPoint (tool.transform.position) });
Engine.Frame (new Touch { phase = TouchPhase.Ended, position = Camera.main.WorldToScreenPoint (marker.transform.position) });
System.Console.WriteLine ("marker shown: " + marker.activeSelf + "; triggers: " + string.Join (", ", reciever.markerAnimator.triggers));
Engine.Wait (2.4f);
System.Console.WriteLine ("cutter enabled: " + cutter.GetComponent<Collider2D> ().enabled + "; tutorial shows " + tutorial.GetComponent<SpriteRenderer> ().sprite.name);

System.Console.WriteLine ("-- press the level button");
TapAt (level, 0.4f);
System.Console.WriteLine ("plays: " + AppController.gamePlayed + "; scene loaded: " + Application.loadedLevel);
System.Console.WriteLine ("ads asked for: " + string.Join (", ", Chartboost.requests));
