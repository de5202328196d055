// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SocialPlatforms): not
// the engine, only the members that the game's scripts and the example call, with a frame loop,
// scene loading, life cycle, coroutines, Invoke, tags, Instantiate and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: scene builders, the frame loop and a clean start.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static double time;
		internal static int? pendingLevel;

		/// <summary>Live objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects => objects.ToArray();

		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) Object.Destroy(g);
			timers.Clear();
			PlayerPrefs.DeleteAll();
			Social.Clear();
			Time.timeScale = 1;
			time = 0;
			pendingLevel = null;
			Application.loadedLevel = 0;
		}

		/// <summary>
		/// One frame: a requested scene load, Awake and OnEnable, Start, Update, then the
		/// coroutines and Invokes whose time has come.
		/// </summary>
		public static void Frame(float seconds)
		{
			if (pendingLevel is int level)
			{
				pendingLevel = null;
				foreach (GameObject g in objects.ToArray())
					if (!g.transform.root.gameObject.kept) Object.Destroy(g);
				Scenes[level]();
				Application.loadedLevel = level;
			}
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (b && !b.awoken && b.gameObject.activeInHierarchy) b.Wake();
			foreach (MonoBehaviour b in Behaviours())
				if (b && !b.started && b.awoken && b.gameObject.activeInHierarchy) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in Behaviours())
				if (b && b.started && b.gameObject.activeInHierarchy) b.Call("Update");
			foreach (Timer t in timers.ToArray())
				if (time + 1e-6 >= t.at && timers.Remove(t) && t.owner) t.run();
		}

		static MonoBehaviour[] Behaviours() => objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			// Anything but WaitForSeconds, null included, resumes at the current time, so a
			// coroutine started in Start or Update goes on in that same frame's timer pass, where
			// Unity waits for the next frame.
			double wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			timers.Add(new Timer { owner = owner, at = time + wait, run = () => Step(owner, routine) });
		}
	}

	internal class Timer
	{
		public MonoBehaviour owner;
		public double at;
		public Action run;
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();

		public static T FindObjectOfType<T>() where T : Component =>
			Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).FirstOrDefault();

		/// <summary>Removes the object and its children.</summary>
		public static void Destroy(GameObject obj)
		{
			// Removal happens at once and calls no OnDisable or OnDestroy, while Unity destroys at
			// the end of the frame and calls both.
			foreach (Transform child in obj.transform.children.ToArray()) Destroy(child.gameObject);
			obj.destroyed = true;
			obj.transform.parent?.children.Remove(obj.transform);
			foreach (Component c in obj.components) c.destroyed = true;
			Engine.objects.Remove(obj);
		}

		public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;

		/// <summary>
		/// Copies the object with its components and children; the copy is active.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Copy(original as GameObject, null);
			copy.transform.position = position;
			return copy as T;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(parent ? original.name : original.name + "(Clone)");
			copy.tag = original.tag;
			// The copy of a root object is always active, where Unity's Instantiate keeps the
			// original's active state.
			copy.activeSelf = parent ? original.activeSelf : true;
			copy.transform.SetParent(parent);
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Skip(1))
			{
				// A shallow copy: fields that point into the original's hierarchy still point
				// there, while Unity repoints them to the matching objects of the copy.
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Like Unity's serializer, a null public List field starts as an empty list.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			foreach (FieldInfo f in typeof(T).GetFields())
				if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => GetComponents<T>().FirstOrDefault();

		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		/// <summary>
		/// Switching on gives the behaviours that become active Awake (once) and OnEnable at once.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			// Switching off calls no OnDisable, unlike Unity.
			if (was || !activeInHierarchy) return;
			foreach (MonoBehaviour b in Engine.objects.Where(g => g.activeInHierarchy && g.transform.IsChildOf(transform))
				.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray())
			{
				if (b.awoken) b.Call("OnEnable");
				else b.Wake();
			}
		}

		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform root => parent == null ? this : parent.root;

		public void SetParent(Transform p)
		{
			// The transform is not taken out of an earlier parent's children list, unlike Unity's
			// SetParent, which moves it.
			parent = p;
			p?.children.Add(this);
		}

		public Transform GetChild(int index) => children[index];

		/// <summary>A direct child of that name, or null.</summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

		public bool IsChildOf(Transform t) => this == t || (parent != null && parent.IsChildOf(t));
	}

	public class Behaviour : Component
	{
	}

	/// <summary>
	/// Life-cycle methods, Invoke targets and animation events are found by name, as Unity does.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Wake()
		{
			awoken = true;
			Call("Awake");
			Call("OnEnable");
		}

		internal void Call(string method) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);

		/// <summary>Runs to the first yield at once.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

		public void Invoke(string method, float seconds) =>
			Engine.timers.Add(new Timer { owner = this, at = Engine.time + seconds, run = () => Call(method) });
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Sprite : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioSource : Component
	{
		public float volume = 1;
	}

	/// <summary>
	/// Plays no animation: a trigger calls, as its clip's events would, the methods that the scene
	/// lists for it on the object's behaviours.
	/// </summary>
	public class Animator : Component
	{
		public readonly Dictionary<string, string[]> events = new Dictionary<string, string[]>();

		public void SetTrigger(string trigger)
		{
			Debug.Log("Animator " + gameObject.name + ": " + trigger);
			if (!events.TryGetValue(trigger, out string[] methods)) return;
			foreach (string m in methods)
				foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>()) b.Call(m);
		}
	}

	/// <summary>Each name gives one blank placeholder, the same object each time.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object, new()
		{
			// A path with no asset still gives an object, where Unity's Resources.Load returns
			// null.
			if (!loaded.TryGetValue(typeof(T).Name + "/" + path, out Object o))
				loaded[typeof(T).Name + "/" + path] = o = new T { name = path };
			return (T)o;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>Leaves out max.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's scaled time.</summary>
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>The load happens at the start of the next frame.</summary>
		public static void LoadLevel(int index) => Engine.pendingLevel = index;

		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}

	/// <summary>Values kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
	}

	/// <summary>
	/// Sign-in and the leaderboard, on this machine: sign-in succeeds, and reports are kept.
	/// </summary>
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

		internal static void Clear()
		{
			localUser.authenticated = false;
			scores.Clear();
			progress.Clear();
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated) scores[board] = score;
			callback(localUser.authenticated);
		}

		public static void ReportProgress(string achievement, double percent, Action<bool> callback)
		{
			if (localUser.authenticated) progress[achievement] = percent;
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Leaderboard:" + string.Concat(scores.Select(s => " " + s.Key + " " + s.Value)));
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}
