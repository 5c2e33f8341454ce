// Stand-in for the Unity engine: not the engine, only the members that the scripts in src/ call,
// and the host's part done plainly (Engine): objects and their scripts, Awake, Start, Update and
// coroutines frame by frame, SendMessage, CharacterController moves and raycasts against the boxes
// of colliders, with OnTriggerEnter. No renderer, no scene files, no rotation or scale in the
// hierarchy (a child's position is its parent's plus its own).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;

		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Takes the object out at once; it then compares equal to null.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj)
			{
				return;
			}
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				Engine.objects.Remove(go);
				go.components.ForEach(c => c.destroyed = true);
				go.transform.children.ToList().ForEach(t => Destroy(t.gameObject));
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		/// <summary>
		/// Copies a GameObject with its scripts' field values to the given position.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject from = original as GameObject;
			GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag, active = false };
			copy.transform.position = position;
			copy.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components)
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
			}
			copy.SetActive(from.active);
			return copy as T;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		public readonly Transform transform;

		internal readonly List<Component> components = new List<Component>();

		internal bool active = true;

		internal bool kept;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Awake runs at once when the object is active, else when it is first activated.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy)
			{
				Engine.Wake(component);
			}
			return component;
		}

		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy)
			{
				WakeAll();
			}
		}

		private void WakeAll()
		{
			components.ToList().ForEach(Engine.Wake);
			transform.children.Where(t => t.gameObject.active).ToList().ForEach(t => t.gameObject.WakeAll());
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		/// <summary>
		/// Calls the named method on each script of the object, as animation events and buttons do.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Call(script, methodName, value == null ? new object[0] : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal bool awoken;

		internal bool started;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield; the host resumes it at the end of each frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				Engine.routines.Add(routine);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		private Vector3 angles;

		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 eulerAngles
		{
			get => angles;
			set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
		}

		public Vector3 localEulerAngles
		{
			get => eulerAngles;
			set => eulerAngles = value;
		}

		private static float Wrap(float degrees) => (degrees % 360f + 360f) % 360f;

		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			position = world;
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles = angles + eulers;
		}

		public Transform FindChild(string childName) => children.FirstOrDefault(t => t.gameObject.name == childName);
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public static Vector3 down => new Vector3(0f, -1f, 0f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity => default;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;

		public static float Floor(float f) => MathF.Floor(f);

		public static int FloorToInt(float f) => (int)MathF.Floor(f);

		public static float Abs(float f) => MathF.Abs(f);

		public static float Sin(float f) => MathF.Sin(f);

		public static float Cos(float f) => MathF.Cos(f);

		public static float Sqrt(float f) => MathF.Sqrt(f);

		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int seed
		{
			set => random = new System.Random(value);
		}

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The pointer: the host sets its position and whether the button is held.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;

		public static bool mouseHeld;

		private static bool wasHeld;

		private static bool wentDown;

		internal static void NextFrame()
		{
			wentDown = mouseHeld && !wasHeld;
			wasHeld = mouseHeld;
		}

		public static bool GetMouseButton(int button) => mouseHeld;

		public static bool GetMouseButtonDown(int button) => wentDown;
	}

	public static class Screen
	{
		public static int width = 800;

		public static int height = 480;

		public static bool autorotateToPortrait;

		public static bool autorotateToPortraitUpsideDown;

		public static bool autorotateToLandscapeLeft;

		public static bool autorotateToLandscapeRight;

		public static ScreenOrientation orientation;
	}

	public enum ScreenOrientation
	{
		AutoRotation
	}

	public static class Application
	{
		public static string persistentDataPath = Path.GetTempPath();

		public static string loadedLevelName;

		/// <summary>
		/// There are no scene files: the level's name is recorded and every object not kept by
		/// DontDestroyOnLoad is removed.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Debug.Log("Loading " + name);
			loadedLevelName = name;
			Engine.objects.Where(o => !o.kept).ToList().ForEach(Object.Destroy);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public float volume = 1f;

		public float pitch = 1f;

		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Object
	{
		public readonly int width;

		public readonly int height;

		/// <summary>
		/// There is no renderer: reading the screen only records that it was read.
		/// </summary>
		public bool screenRead;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) => screenRead = true;

		public void Apply()
		{
		}
	}

	public class Sprite : Object
	{
	}

	public class WaitForEndOfFrame
	{
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool applyRootMotion = true;

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	/// <summary>
	/// A box: its object's position is the centre and its localScale the size.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;

		internal Vector3 min => transform.position - transform.localScale * 0.5f;

		internal Vector3 max => transform.position + transform.localScale * 0.5f;

		internal bool Contains(Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
	}

	public class CharacterController : Component
	{
		public bool isGrounded { get; private set; }

		private readonly HashSet<Collider> inside = new HashSet<Collider>();

		/// <summary>
		/// Moves the object; it stands on the top of a solid box that it reaches from above, and
		/// each trigger box it comes into calls OnTriggerEnter on its scripts.
		/// </summary>
		public void Move(Vector3 motion)
		{
			Vector3 from = transform.position;
			Vector3 to = from + motion;
			isGrounded = false;
			List<Collider> colliders = Engine.Colliders();
			foreach (Collider c in colliders.Where(c => !c.isTrigger))
			{
				if (to.x >= c.min.x && to.x <= c.max.x && to.z >= c.min.z && to.z <= c.max.z && to.y <= c.max.y && from.y >= c.max.y)
				{
					to.y = c.max.y;
					isGrounded = true;
				}
			}
			transform.position = to;
			foreach (Collider c in colliders.Where(c => c.isTrigger))
			{
				if (!c.Contains(to))
				{
					inside.Remove(c);
				}
				else if (inside.Add(c))
				{
					gameObject.SendMessage("OnTriggerEnter", c);
				}
			}
		}
	}

	public static class Physics
	{
		/// <summary>
		/// True when the ray meets a collider's box within maxDistance.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			foreach (Collider c in Engine.Colliders())
			{
				float near = 0f;
				float far = maxDistance;
				float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
				float[] lo = { c.min.x, c.min.y, c.min.z }, hi = { c.max.x, c.max.y, c.max.z };
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0f)
					{
						far = o[i] < lo[i] || o[i] > hi[i] ? -1f : far;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i];
					float t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
				{
					return true;
				}
			}
			return false;
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active = new LocalPlatform();

		public static ILocalUser localUser => Active.localUser;

		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();

		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();

		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
	}

	/// <summary>
	/// The engine's part, played by the host: one call runs one frame.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<IEnumerator> routines = new List<IEnumerator>();

		/// <summary>
		/// Start once before a script's first Update, then Update, on the scripts of active
		/// objects; coroutines resume at the end of the frame.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Input.NextFrame();
			foreach (MonoBehaviour script in Running().Where(s => !s.started))
			{
				if (script && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Call(script, "Start", new object[0]);
				}
			}
			foreach (MonoBehaviour script in Running().Where(s => s.started))
			{
				if (script && script.gameObject.activeInHierarchy)
				{
					Call(script, "Update", new object[0]);
				}
			}
			routines.ToList().ForEach(r => { if (!r.MoveNext()) routines.Remove(r); });
		}

		/// <summary>
		/// Removes every object and coroutine and puts the clock back, for a new scene.
		/// </summary>
		public static void Clear()
		{
			objects.ToList().ForEach(Object.Destroy);
			routines.Clear();
			Time.timeScale = 1f;
			Input.mouseHeld = false;
			Input.NextFrame();
		}

		private static List<MonoBehaviour> Running() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal static List<Collider> Colliders() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();

		internal static void Wake(Component component)
		{
			if (component && !component.awoken && component is MonoBehaviour)
			{
				component.awoken = true;
				Call(component, "Awake", new object[0]);
			}
		}

		internal static void Call(object target, string method, object[] args)
		{
			MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ShowLeaderboardUI();

		void ShowAchievementsUI();

		void ReportScore(long score, string board, Action<bool> callback);

		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}

	/// <summary>
	/// The engine's own platform, before a plug-in is activated: sign-in and reports fail.
	/// </summary>
	internal class LocalPlatform : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback) => callback(false);

		public void ShowLeaderboardUI()
		{
		}

		public void ShowAchievementsUI()
		{
		}

		public void ReportScore(long score, string board, Action<bool> callback) => callback(false);

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// ShadowCtrl names this namespace and calls nothing in it.
	/// </summary>
	public static class SceneManager
	{
	}
}
