// Stand-in for the Unity engine: objects, components and the state holders that the scripts set and read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original) => Host.Clone(original, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, position);
		public static void Destroy(Object obj) => Host.Destroy(obj);

		public static Object[] FindObjectsOfType(Type type)
		{
			// Unlike Unity, this search does not skip components of inactive objects.
			var found = Host.Components().Where(type.IsInstanceOfType).ToArray();
			var result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;

		public GameObject(string name)
		{
			this.name = name;
			Host.all.Add(this);
			Attach(new Transform());
		}

		public Transform transform => (Transform)components[0];
		public Rigidbody2D rigidbody2D => (Rigidbody2D)GetComponent(typeof(Rigidbody2D));

		public Component AddComponent(Type type)
		{
			var component = Attach((Component)Activator.CreateInstance(type));
			Host.Awaken(component);
			return component;
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponentInChildren(Type type) => GetComponentsInChildren(type).FirstOrDefault();
		public Component[] GetComponentsInChildren(Type type) => Tree().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();

		// This object first, then its children, depth first.
		internal IEnumerable<GameObject> Tree() =>
			new[] { this }.Concat(transform.children.ToArray().SelectMany(c => c.gameObject.Tree()));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);
		public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);

		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Animation animation => (Animation)GetComponent(typeof(Animation));
		public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));
		public ParticleSystem particleSystem => (ParticleSystem)GetComponent(typeof(ParticleSystem));
		public Rigidbody2D rigidbody2D => (Rigidbody2D)GetComponent(typeof(Rigidbody2D));

		// A copy with every field of the original, for a clone of its GameObject.
		internal virtual Component CloneFor(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Host.Invoke> invokes = new List<Host.Invoke>();

		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Host.StartRoutine(this, routine);
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			invokes.Add(new Host.Invoke { method = methodName, due = Host.now + time, rate = repeatRate });
		public void CancelInvoke() => invokes.Clear();

		internal override Component CloneFor(GameObject owner)
		{
			var copy = (MonoBehaviour)base.CloneFor(owner);
			copy.started = false;
			copy.invokes = new List<Host.Invoke>();
			return copy;
		}
	}

	public class Transform : Component
	{
		internal Vector3 local;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Only offsets add up here; unlike Unity, the parent's rotation and scale play no
			// part.
			get => up == null ? local : up.position + local;
			set => local = up == null ? value : value - up.position;
		}

		// A child keeps its world position when it is parented, and its offset when the parent moves.
		public Transform parent
		{
			get => up;
			set
			{
				var world = position;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = world;
			}
		}

		public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Texture : Object { }
	public class AudioClip : Object { }
	public class GUIStyle { }
	public class ParticleSystem : Component { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> values = new Dictionary<string, int>();
		public void SetInteger(string name, int value) => values[name] = value;
		public int GetInteger(string name) => values.TryGetValue(name, out var value) ? value : 0;

		internal override Component CloneFor(GameObject owner)
		{
			var copy = (Animator)base.CloneFor(owner);
			copy.values = new Dictionary<string, int>(values);
			return copy;
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		/// <summary>
		/// In this stub Play always succeeds and isPlaying stays true; in Unity it turns false when
		/// the clip ends.
		/// </summary>
		public bool Play() => isPlaying = true;
		public bool Play(string animation) => isPlaying = true;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		// There is no sound device here: a one-shot sound plays nothing and changes nothing.
		public void PlayOneShot(AudioClip clip) { }
	}

	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;

		Vector2 middle => transform.position + (Vector3)center;

		internal bool Holds(Vector2 point) =>
			Math.Abs(point.x - middle.x) <= size.x / 2 && Math.Abs(point.y - middle.y) <= size.y / 2;

		internal bool Overlaps(BoxCollider2D other) =>
			Math.Abs(other.middle.x - middle.x) < (size.x + other.size.x) / 2 && Math.Abs(other.middle.y - middle.y) < (size.y + other.size.y) / 2;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public void AddForce(Vector2 force) => velocity += force * (Host.FrameLength / mass);
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the first Camera of any object; Unity returns the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main => Host.Components().OfType<Camera>().FirstOrDefault();
		/// <summary>
		/// Both conversions return their input unchanged, unlike Unity, which maps between screen
		/// pixels and world space through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
		public Vector3 WorldToScreenPoint(Vector3 position) => position;
	}
}
