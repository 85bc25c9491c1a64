// Stand-in for the Unity engine: the frame loop that runs the scripts, the engine's static services
// (input, 2D physics queries, GUI, saved prefs, level loading), and Host, the controls through which
// the host program builds scenes and plays frames. Host is this stand-in's own, not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates a small part of Unity so scripts can run without the engine: Host plays fixed
	/// 0.02-second frames that run Start, FixedUpdate, movement and trigger checks, input, Update,
	/// Invoke calls, coroutines and OnGUI, then destroy objects and load any pending level, while
	/// Input, GUI and Application only read or write Host's static state.
	/// </summary>
	public enum KeyCode { A, D, S, W, Space }
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public struct RaycastHit2D
	{
		public Transform transform;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Vector2? click;
		internal static Touch[] touchList = new Touch[0];

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// Only button 0 is ever down here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && click != null;
		public static Touch[] touches => touchList;
	}

	public static class Physics2D
	{
		// Only a point test is supported: the hit is the enabled box collider that holds the point.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
			new RaycastHit2D { transform = Host.ColliderAt(origin)?.transform };
	}

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);
		/// <summary>
		/// Records the text or texture name in Host.Drawn and ignores position and style, where
		/// Unity draws to the screen.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) => Host.Drawn.Add(text);
		public static void DrawTexture(Rect position, Texture image) => Host.Drawn.Add(image.name);
	}

	// Kept in a file in the working directory, so saved values outlast a run.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, int> Read() => File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Read().TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			var values = Read();
			values[key] = value;
			File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Host.level = name;
	}

	public static class Host
	{
		public const float FrameLength = 0.02f;
		/// <summary>Scene name to the builder that makes its objects.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>What the last OnGUI pass drew, in order: each label's text, each texture's name.</summary>
		public static readonly List<string> Drawn = new List<string>();

		internal class Invoke { public string method; public double due; public float rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; public int frame; }

		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static double now;
		internal static string level;
		static int frame;
		static bool building;
		static readonly List<MonoBehaviour> asleep = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();
		static Vector2? click;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>A GameObject kept out of the scene: never updated, and it survives level loads.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		// Input for the next frame.
		public static void Press(KeyCode key) => keys.Add(key);
		public static void Click(Vector2 point) => click = point;
		public static void Touch(Vector2 point, TouchPhase phase) => touches.Add(new Touch { position = point, phase = phase });

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameLength); n > 0; n--)
				Frame();
		}

		public static void Frame()
		{
			now = ++frame * (double)FrameLength;
			foreach (var b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				if (Send(b, "Start") is IEnumerator body)
					StartRoutine(b, body);
			}
			Each("FixedUpdate");
			Physics();
			Input.keys = new HashSet<KeyCode>(keys);
			Input.touchList = touches.ToArray();
			Input.click = click;
			keys.Clear();
			touches.Clear();
			click = null;
			if (Input.click != null && ColliderAt(Input.click.Value) is BoxCollider2D clicked)
				SendAll(clicked.gameObject, "OnMouseDown");
			Each("Update");
			foreach (var b in Behaviours(false))
				foreach (var call in b.invokes.ToArray().Where(i => now >= i.due))
				{
					call.due += call.rate;
					Send(b, call.method);
				}
			foreach (var r in routines.ToArray())
				if (r.owner.destroyed)
					routines.Remove(r);
				else if (r.frame != frame && now >= r.wake && !Step(r))
					routines.Remove(r);
			Drawn.Clear();
			GUI.color = new Color(1, 1, 1, 1);
			// OnGUI runs once per frame here; Unity may call it several times per frame, once per
			// GUI event.
			Each("OnGUI");
			foreach (var g in doomed.ToArray())
				Remove(g);
			doomed.Clear();
			if (level != null)
				Load();
		}

		internal static IEnumerable<GameObject> Live() => all.ToArray().Where(g => !g.destroyed && InScene(g));

		internal static IEnumerable<Component> Components() => Live().SelectMany(g => g.components);

		// Not part of a prefab: a prefab's root and children are kept out of the scene.
		static bool InScene(GameObject g) => g.transform.parent == null ? !g.prefab : InScene(g.transform.parent.gameObject);

		static List<MonoBehaviour> Behaviours(bool enabledOnly = true) =>
			Components().OfType<MonoBehaviour>().Where(b => b.enabled || !enabledOnly).ToList();

		static void Each(string message)
		{
			foreach (var b in Behaviours().Where(b => b.started))
				Send(b, message);
		}

		static void SendAll(GameObject g, string message, params object[] args)
		{
			foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
				Send(b, message, args);
		}

		// Calls a message by name, whether the method is public or not; nothing when there is none.
		static object Send(MonoBehaviour target, string message, params object[] args)
		{
			var type = target.GetType();
			if (!methods.TryGetValue((type, message), out var method))
			{
				for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				methods[(type, message)] = method;
			}
			return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Step(r))
				routines.Add(r);
			return new Coroutine();
		}

		// Runs a coroutine to its next yield; false once it has ended.
		static bool Step(Routine r)
		{
			r.frame = frame;
			if (!r.body.MoveNext())
				return false;
			// Only WaitForSeconds delays; any other yielded value, even another coroutine, resumes
			// next frame, where Unity would wait for that coroutine to end.
			r.wake = r.body.Current is WaitForSeconds wait ? now + wait.seconds : 0;
			return true;
		}

		static void Physics()
		{
			foreach (var body in Components().OfType<Rigidbody2D>())
				body.transform.position += (Vector3)(body.velocity * FrameLength);
			var colliders = Components().OfType<BoxCollider2D>().Where(c => c.enabled).ToList();
			var overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var (a, b) = (colliders[i], colliders[j]);
					if (a.rigidbody2D == null && b.rigidbody2D == null || !a.Overlaps(b))
						continue;
					overlapping.Add((a, b));
					if (!touching.Contains((a, b)))
					{
						// Only OnTriggerEnter2D is sent; Unity also sends OnTriggerStay2D and
						// OnTriggerExit2D.
						SendAll(a.gameObject, "OnTriggerEnter2D", b);
						SendAll(b.gameObject, "OnTriggerEnter2D", a);
					}
				}
			touching = overlapping;
		}

		internal static BoxCollider2D ColliderAt(Vector2 point) =>
			Components().OfType<BoxCollider2D>().FirstOrDefault(c => c.enabled && c.Holds(point));

		internal static Object Clone(Object original, Vector3? position)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = Copy(source, null);
			copy.transform.position = position ?? source.transform.position;
			foreach (var c in copy.Tree().SelectMany(g => g.components).ToArray())
				Awaken(c);
			return original is Component component ? copy.GetComponent(component.GetType()) : copy;
		}

		static GameObject Copy(GameObject source, Transform parent)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.transform.parent = parent;
			copy.transform.local = source.transform.local;
			foreach (var c in source.components.Skip(1))
				copy.Attach(c.CloneFor(copy));
			foreach (var child in source.transform.children.ToArray())
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		// Awake comes at once during play; while a scene is built, it waits until the whole scene is there.
		internal static void Awaken(Component c)
		{
			if (c is MonoBehaviour b)
				if (building)
					asleep.Add(b);
				else if (InScene(b.gameObject))
					Send(b, "Awake");
		}

		internal static void Destroy(Object obj)
		{
			// Only a GameObject is destroyed; a component passed here stays, unlike Unity, which
			// removes it.
			if (obj is GameObject g)
				doomed.Add(g);
		}

		static void Remove(GameObject g)
		{
			if (g.destroyed)
				return;
			foreach (var child in g.transform.children.ToArray())
				Remove(child.gameObject);
			g.destroyed = true;
			g.transform.parent = null;
			all.Remove(g);
			foreach (var c in g.components)
				c.destroyed = true;
		}

		static void Load()
		{
			var name = level;
			level = null;
			foreach (var g in Live().ToArray())
				Remove(g);
			routines.Clear();
			touching.Clear();
			building = true;
			Scenes[name]();
			building = false;
			foreach (var b in asleep.ToArray().Where(b => InScene(b.gameObject)))
				Send(b, "Awake");
			asleep.Clear();
		}
	}
}
