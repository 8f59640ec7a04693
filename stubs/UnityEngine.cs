// Stand-in for the Unity engine: only the types and members this project's scripts call, doing their work in
// plain C#. No physics, rendering or audio: the host (example/) builds the scenes, runs frames with Engine.Run and
// delivers taps and contacts through GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>
		/// Unity also copies the original's children and calls Awake on the new scripts; this stub
		/// copies only the root's components, shallowly, and calls nothing.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in source.components.Where(c => c is not Transform))
			{
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.started = false;
				if (clone is MonoBehaviour b) b.coroutines = new List<IEnumerator>();
				copy.components.Add(clone);
			}
			return copy as T;
		}

		/// <summary>
		/// Unity delays the destruction to the end of the current frame; here, with no delay, the
		/// object and its children are marked destroyed at once.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (t > 0f) { Engine.timedDestroys.Add((obj, t)); return; }
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				GameObject.all.Remove(g);
				g.transform.parent = null;
				g.components.ForEach(x => x.destroyed = true);
				foreach (var child in g.transform.children.ToList()) Destroy(child.gameObject);
			}
		}

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static T[] FindObjectsOfType<T>() where T : Object => Active().OfType<T>().ToArray();
		static IEnumerable<Component> Active() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components);

		public static Object FindObjectOfType(Type type) => Active().FirstOrDefault(type.IsInstanceOfType);
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		/// <summary>
		/// Any string is accepted here, while Unity throws for a tag that is not defined in the
		/// project.
		/// </summary>
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => active = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Unlike Unity, no Awake or OnEnable is called here; the script's first call is Start in
		/// the next Engine.Run frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { name = name, gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal List<IEnumerator> coroutines = new List<IEnumerator>();

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) coroutines.Add(routine);
		}
	}

	public class WaitForEndOfFrame { }
	public class SerializeField : Attribute { }

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// Positions are stored as given and do not follow the parent: moving a parent leaves its
		/// children in place, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;

		public Quaternion rotation
		{
			get => Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
			set => eulerAngles = value.euler;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			float yaw = MathF.Atan2(d.x, d.z), pitch = MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
			eulerAngles = new Vector3(Mathf.Repeat(pitch * Mathf.Rad2Deg, 360f), Mathf.Repeat(yaw * Mathf.Rad2Deg, 360f), 0f);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	/// <summary>A rotation kept as its Euler angles in degrees; Unity applies them z, then x, then y.</summary>
	public struct Quaternion
	{
		internal Vector3 euler;
		public static Quaternion identity => default;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = System.Numerics.Quaternion.CreateFromYawPitchRoll(q.euler.y * Mathf.Deg2Rad, q.euler.x * Mathf.Deg2Rad, q.euler.z * Mathf.Deg2Rad);
			var p = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), r);
			return new Vector3(p.X, p.Y, p.Z);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180f, Rad2Deg = 180f / MathF.PI;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360f);
			return Lerp(a, a + (delta > 180f ? delta - 360f : delta), t);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and are lost when the process ends, while Unity saves them to
		/// disk.
		/// </summary>
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		public static event Action quitting;
		public static void OpenURL(string url) => Debug.Log("Open URL " + url);

		/// <summary>
		/// Only logs and raises quitting, and the process goes on, unlike a Unity player, which
		/// closes.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			quitting?.Invoke();
		}

		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
		public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void Play() => Debug.Log("Sound " + name);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("Sound " + clip.name + " at " + position);
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string name) => Debug.Log("Animator " + this.name + ": " + name);
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	/// <summary>The host's part: the scenes in build order and the frame loop.</summary>
	public static class Engine
	{
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static List<(Object obj, float time)> timedDestroys = new List<(Object, float)>();

		/// <summary>Calls the script's method of that name, public or private, if it has one; an exception is logged.</summary>
		internal static bool Call(MonoBehaviour b, string method, object value)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null) return false;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			return true;
		}

		static void CallEach(IEnumerable<MonoBehaviour> behaviours, string method)
		{
			foreach (var b in behaviours.Where(b => b && b.gameObject.activeInHierarchy))
				Call(b, method, null);
		}

		/// <summary>Runs frames of the given length in seconds: Start once, Update, coroutines, LateUpdate, then timed Destroys and agent moves.</summary>
		public static void Run(int frames, float length)
		{
			for (int i = 0; i < frames; i++)
			{
				Time.deltaTime = length * Time.timeScale;
				var behaviours = Object.FindObjectsOfType<MonoBehaviour>().ToList();
				var starting = behaviours.Where(b => !b.started).ToList();
				starting.ForEach(b => b.started = true);
				CallEach(starting, "Start");
				CallEach(behaviours, "Update");
				foreach (var b in behaviours.Where(b => b && b.gameObject.activeInHierarchy))
					b.coroutines.RemoveAll(c => !c.MoveNext());
				CallEach(behaviours, "LateUpdate");
				timedDestroys = timedDestroys.Select(d => (d.obj, d.time - Time.deltaTime)).ToList();
				foreach (var d in timedDestroys.Where(d => d.time <= 0f)) Object.Destroy(d.obj);
				timedDestroys.RemoveAll(d => d.time <= 0f);
				foreach (var agent in Object.FindObjectsOfType<AI.NavMeshAgent>()) agent.Move();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.AI
{
	/// <summary>Navigation stand-in: each frame the agent moves straight toward its destination.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		Vector3? destination;

		/// <summary>
		/// Always accepts the target with no path search, where Unity can return false.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		internal void Move()
		{
			if (destination is not Vector3 target) return;
			float distance = Vector3.Distance(transform.position, target), step = speed * Time.deltaTime;
			// stoppingDistance is ignored here: the agent goes straight to the exact target,
			// unlike Unity.
			transform.position = distance <= step ? target : transform.position + (target - transform.position) * (step / distance);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		static Scene active = new Scene { buildIndex = -1 };

		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName) => LoadScene(Engine.scenes.FindIndex(s => s.name == sceneName));

		public static void LoadScene(int sceneBuildIndex)
		{
			// Unity loads the scene in the next frame; here the old roots are destroyed and the
			// new scene is built within this call.
			foreach (var g in GameObject.all.Where(g => !g.kept && g.transform.parent == null).ToList()) Object.Destroy(g);
			active = new Scene { name = Engine.scenes[sceneBuildIndex].name, buildIndex = sceneBuildIndex };
			Debug.Log("Scene " + active.name);
			Engine.scenes[sceneBuildIndex].build();
		}
	}
}
