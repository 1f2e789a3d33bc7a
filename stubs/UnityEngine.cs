// STAND-IN of the Unity engine, not Unity itself: only the members the game's scripts call, plus
// Engine, through which a host (the tests, the example) starts afresh and steps frames the way the
// engine runs them. Nothing is drawn; GUI calls are recorded in GUI.drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float xMin { get { return x; } }
		public float xMax { get { return x + width; } }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < xMax && point.y >= y && point.y < y + height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1); } }
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public bool Intersects (Bounds other) {
			return Math.Abs (center.x - other.center.x) * 2 <= size.x + other.size.x
				&& Math.Abs (center.y - other.center.y) * 2 <= size.y + other.size.y
				&& Math.Abs (center.z - other.center.z) * 2 <= size.z + other.size.z;
		}
		internal bool Contains2D (Vector2 p) { return Math.Abs (p.x - center.x) * 2 <= size.x && Math.Abs (p.y - center.y) * 2 <= size.y; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }
	public enum RuntimePlatform { Android, WindowsEditor }
	public enum TextureFormat { RGBA32 }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
		public float deltaTime;
	}

	public class Object {
		public string name;
		/// <summary>
		/// This casts its argument to GameObject, so passing a component throws here. Unity instead
		/// keeps that component's whole GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();
		public readonly Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;
		internal bool kept, destroyed;

		public GameObject (string name) { this.name = name; scene.Add (this); }

		/// <summary>On an active object Awake and OnEnable run at once; on an inactive one, at its first activation.</summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (activeSelf && component is MonoBehaviour behaviour) behaviour.Enable ();
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		internal List<MonoBehaviour> behaviours { get { return components.OfType<MonoBehaviour> ().ToList (); } }

		/// <summary>
		/// Deactivating only clears activeSelf and calls no OnDisable, unlike Unity, which calls it
		/// on each enabled script.
		/// </summary>
		public void SetActive (bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			if (value) foreach (MonoBehaviour b in behaviours) b.Enable ();
		}

		public static GameObject Find (string name) { return scene.FirstOrDefault (g => g.activeSelf && g.name == name); }

		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in behaviours) received |= b.Call (methodName, value);
			if (!received) Debug.Log ("Error: SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// This is a plain field: setting it calls no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) { Engine.invokes.Add ((this, methodName, Time.time + time)); }
		public static void print (object message) { Debug.Log (message); }

		/// <summary>Calls the script's method of that name, whatever its access; false where it has none.</summary>
		internal bool Call (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try {
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			return true;
		}

		internal void Enable () {
			if (!awoken) {
				awoken = true;
				Call ("Awake");
			}
			Call ("OnEnable");
		}
	}

	/// <summary>The host's side of the engine: start afresh and step one frame.</summary>
	public static class Engine {
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();

		/// <summary>An empty scene 0 with its camera, a 1280×720 screen, time 0 and no saved prefs.</summary>
		public static void Reset () {
			GameObject.scene.Clear ();
			invokes.Clear ();
			PlayerPrefs.ints.Clear ();
			GUI.drawn.Clear ();
			Application.openedURLs.Clear ();
			Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.Android;
			Time.time = 0;
			Time.deltaTime = 1f / 60;
			Screen.width = 1280;
			Screen.height = 720;
			Input.touches = new Touch[0];
			new GameObject ("Main Camera").AddComponent<Camera> ();
		}

		static List<MonoBehaviour> Running () {
			return GameObject.scene.Where (g => g.activeSelf).SelectMany (g => g.behaviours).Where (b => b.enabled).ToList ();
		}

		static void Each (List<MonoBehaviour> behaviours, string method) {
			foreach (MonoBehaviour b in behaviours) {
				if (b.enabled && b.gameObject.activeSelf && !b.gameObject.destroyed) b.Call (method);
			}
		}

		/// <summary>
		/// One frame with these touches down: Start where due, Update, the Invokes due by now (on
		/// inactive objects too), then OnGUI. Keys and the mouse button set for it are then released.
		/// </summary>
		public static void Frame (params Touch[] touches) {
			Input.touches = touches;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> running = Running ();
			foreach (MonoBehaviour b in running.Where (b => !b.started).ToList ()) {
				b.started = true;
				b.Call ("Start");
			}
			Each (running, "Update");
			foreach (var due in invokes.Where (i => i.due <= Time.time).OrderBy (i => i.due).ToList ()) {
				if (invokes.Remove (due)) due.target.Call (due.method);
			}
			GUI.drawn.Clear ();
			Each (Running (), "OnGUI");
			Input.touches = new Touch[0];
			Input.keysUp.Clear ();
			Input.mouseDown = false;
		}

		/// <summary>A touch down and up again at a screen point, in two frames.</summary>
		public static void Tap (Vector2 screen) {
			Frame (new Touch { phase = TouchPhase.Began, position = screen, deltaTime = Time.deltaTime });
			Frame (new Touch { phase = TouchPhase.Ended, position = screen, deltaTime = Time.deltaTime });
		}

		/// <summary>Frames with no touch until that much time has passed.</summary>
		public static void Wait (float seconds) {
			float end = Time.time + seconds;
			while (Time.time < end) Frame ();
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		/// <summary>
		/// This is a settable field, not Unity's measured frame time. Frame adds its value to
		/// Time.time on every step.
		/// </summary>
		public static float deltaTime = 1f / 60;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0f, 1f); }
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
		public static int Min (int a, int b) { return Math.Min (a, b); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform;
		public static readonly List<string> openedURLs = new List<string> ();

		/// <summary>Ends the scene's objects, but for those passed to DontDestroyOnLoad.</summary>
		public static void LoadLevel (int index) {
			// Only the index is recorded and the unkept objects dropped. No level content is built
			// and no OnDestroy runs, unlike Unity, which loads the level's objects.
			loadedLevel = index;
			foreach (GameObject g in GameObject.scene.Where (g => !g.kept)) g.destroyed = true;
			GameObject.scene.RemoveAll (g => g.destroyed);
			Engine.invokes.RemoveAll (i => i.target.gameObject.destroyed);
			Debug.Log ("Loaded level " + index);
		}

		public static void OpenURL (string url) {
			// The address is recorded and logged, not opened as Unity would open it.
			openedURLs.Add (url);
			Debug.Log ("OpenURL " + url);
		}
	}

	/// <summary>Set by the host for each frame; as on a touch device, touch 0 also drives the mouse.</summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 mouse;
		public static bool mouseDown;
		public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode> ();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static Vector3 mousePosition { get { return touchCount > 0 ? (Vector3)touches[0].position : mouse; } }
		public static bool GetMouseButtonDown (int button) { return button == 0 && (touchCount > 0 ? touches[0].phase == TouchPhase.Began : mouseDown); }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains (key); }
	}

	/// <summary>Orthographic: orthographicSize world units from the screen's middle to its top.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 3.6f;
		float? fixedAspect;

		public float aspect {
			get { return fixedAspect ?? (float)Screen.width / Screen.height; }
			set { fixedAspect = value; }
		}

		public static Camera main {
			// This returns the first active object holding a Camera, whatever its tag. Unity
			// returns the first enabled camera tagged MainCamera.
			get { return GameObject.scene.Where (g => g.activeSelf).Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		float pixelsPerUnitX { get { return Screen.width / (2 * orthographicSize * aspect); } }
		float pixelsPerUnitY { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint (Vector3 p) {
			return new Vector3 ((p.x - transform.position.x) * pixelsPerUnitX + Screen.width / 2f, (p.y - transform.position.y) * pixelsPerUnitY + Screen.height / 2f, p.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			return new Vector3 ((p.x - Screen.width / 2f) / pixelsPerUnitX + transform.position.x, (p.y - Screen.height / 2f) / pixelsPerUnitY + transform.position.y, p.z);
		}
	}

	/// <summary>A box of the host's size and offset around the object, scaled with it.</summary>
	public class Collider2D : Behaviour {
		/// <summary>
		/// Every Collider2D here is a box of this size. In Unity the base class has no size;
		/// BoxCollider2D does.
		/// </summary>
		public Vector2 size = new Vector2 (1, 1), offset;

		public Bounds bounds {
			get {
				Vector3 p = transform.position, s = transform.localScale;
				return new Bounds (new Vector3 (p.x + offset.x * s.x, p.y + offset.y * s.y, p.z), new Vector3 (size.x * s.x, size.y * s.y, 0));
			}
		}
	}

	public static class Physics2D {
		public static Collider2D[] OverlapPointAll (Vector2 point) {
			return GameObject.scene.Where (g => g.activeSelf).Select (g => g.GetComponent<Collider2D> ())
				.Where (c => c != null && c.enabled && c.bounds.Contains2D (point)).ToArray ();
		}

		public static Collider2D OverlapPoint (Vector2 point) { return OverlapPointAll (point).FirstOrDefault (); }
	}

	public class Animator : Behaviour {
		public readonly List<string> triggers = new List<string> ();
		/// <summary>
		/// The trigger is only recorded: no state machine runs and the list is never cleared,
		/// unlike Unity's Animator.
		/// </summary>
		public void SetTrigger (string name) { triggers.Add (name); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, whereas in Unity it turns false when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		/// <summary>
		/// Prefs are held in memory until Engine.Reset, unlike Unity, which writes them to
		/// persistent storage.
		/// </summary>
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static int GetInt (string key, int defaultValue = 0) { return ints.TryGetValue (key, out int value) ? value : defaultValue; }
	}

	/// <summary>Real pixels, row by row from the bottom; a new texture is opaque white.</summary>
	public class Texture2D : Object {
		public readonly int width, height;
		readonly Color[] pixels;

		public Texture2D (int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = false) {
			this.width = width;
			this.height = height;
			pixels = Enumerable.Repeat (Color.white, width * height).ToArray ();
		}

		/// <summary>
		/// A point outside the texture throws here, while Unity clamps or repeats it by the
		/// texture's wrap mode.
		/// </summary>
		public Color GetPixel (int x, int y) { return pixels[y * width + x]; }
		public void SetPixel (int x, int y, Color color) { pixels[y * width + x] = color; }
		public void SetPixels (Color[] colors) { colors.CopyTo (pixels, 0); }
		public void Apply () { }

		public Color[] GetPixels (int x, int y, int blockWidth, int blockHeight) {
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = GetPixel (x + i, y + j);
			return block;
		}
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		/// <summary>
		/// Pivot and pixelsPerUnit are ignored here.
		/// </summary>
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return new Sprite { texture = texture, rect = rect }; }
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
	}

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState ();
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	/// <summary>Immediate-mode GUI that draws nothing: Button and Label record the frame's calls, and no button is ever clicked.</summary>
	public static class GUI {
		public delegate void WindowFunction (int id);
		public record Drawn (string kind, Rect rect, string text, GUIStyle style);
		public static readonly List<Drawn> drawn = new List<Drawn> ();

		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) {
			func (id);
			return clientRect;
		}

		/// <summary>The scroll position, kept between 0 and how far the view overhangs the visible rect.</summary>
		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) {
			return new Vector2 (Math.Clamp (scrollPosition.x, 0, Math.Max (0, viewRect.width - position.width)),
				Math.Clamp (scrollPosition.y, 0, Math.Max (0, viewRect.height - position.height)));
		}

		public static void EndScrollView () { }

		public static bool Button (Rect position, string text, GUIStyle style) {
			drawn.Add (new Drawn ("Button", position, text, style));
			return false;
		}

		public static void Label (Rect position, string text, GUIStyle style) { drawn.Add (new Drawn ("Label", position, text, style)); }
	}
}
