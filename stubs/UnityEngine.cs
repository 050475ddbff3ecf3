// Stand-in for the Unity engine: not Unity, only the members that the game's scripts call, on a plain
// world of yaw-only transforms with the ground at y = 0, and the Engine class that the host drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 down => new Vector3 (0, -1, 0);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public static class Mathf
	{
		public static float Abs (float f) => Math.Abs (f);
		public static int Max (int a, int b) => Math.Max (a, b);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>Every frame is one fixed step of 0.02 s of scaled game time.</summary>
		public static float deltaTime => 0.02f * timeScale;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 acceleration => Engine.Acceleration;
		public static float GetAxis (string axisName) => axisName == "Horizontal" ? Engine.Horizontal : 0;
		public static bool GetKeyDown (string name) => name == Engine.KeyDown;
		public static bool GetKeyDown (KeyCode key) => GetKeyDown (key.ToString ().ToLowerInvariant ());
	}

	/// <summary>Saved values, kept in a small file of key=value lines so that they outlive a run.</summary>
	public static class PlayerPrefs
	{
		/// <summary>The one setting: where the saved values are kept.</summary>
		public static string FilePath = "PlayerPrefs.txt";

		static Dictionary<string, int> Read () =>
			(File.Exists (FilePath) ? File.ReadAllLines (FilePath) : new string[0])
				.Select (line => line.Split ('=')).ToDictionary (pair => pair[0], pair => int.Parse (pair[1]));

		public static int GetInt (string key) => Read ().TryGetValue (key, out int value) ? value : 0;
		public static bool HasKey (string key) => Read ().ContainsKey (key);

		public static void SetInt (string key, int value)
		{
			var saved = Read ();
			saved[key] = value;
			File.WriteAllLines (FilePath, saved.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Application
	{
		public static void LoadLevel (string name) => SceneManagement.SceneManager.LoadScene (name);
		public static void Quit () => Engine.Quitting = true;
		/// <summary>No browser or store here: the address is printed.</summary>
		public static void OpenURL (string url) => Console.WriteLine ("Open URL: " + url);
	}

	public class GameObject
	{
		internal static readonly List<GameObject> all = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();

		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () where T : Component => components.OfType<T> ().ToArray ();

		/// <summary>The first active object with the tag, or null.</summary>
		public static GameObject FindGameObjectWithTag (string tag) => all.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		public static GameObject FindWithTag (string tag) => FindGameObjectWithTag (tag);
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	/// <summary>Only turns about the vertical axis count for facing: forward is (sin yaw, 0, cos yaw).</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localEulerAngles;
		public Transform parent;

		public Vector3 forward
		{
			get => TransformDirection (Vector3.forward);
			set => localEulerAngles.y = (float)(Math.Atan2 (value.x, value.z) * 180 / Math.PI);
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			double yaw = localEulerAngles.y * Math.PI / 180, sin = Math.Sin (yaw), cos = Math.Cos (yaw);
			return new Vector3 ((float)(direction.x * cos + direction.z * sin), direction.y, (float)(direction.z * cos - direction.x * sin));
		}

		public void Translate (Vector3 translation) => position += TransformDirection (translation);
		public void Rotate (Vector3 eulers) => localEulerAngles += eulers;
		public void Rotate (float x, float y, float z) => Rotate (new Vector3 (x, y, z));
	}

	public class Collider : Component { }

	/// <summary>Moves its object freely; the ground is the plane y = 0.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move (Vector3 motion)
		{
			var position = transform.position + motion;
			isGrounded = position.y <= 0;
			if (isGrounded) position.y = 0;
			transform.position = position;
		}
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject { get; }
		public ControllerColliderHit (GameObject hit) { gameObject = hit; }
	}

	public class AudioSource : Component
	{
		public bool mute;
		public void Play () => Console.WriteLine (gameObject.name + " AudioSource " + Array.IndexOf (gameObject.GetComponents<AudioSource> (), this) + " plays");
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		/// <summary>Calls the method after that many seconds of scaled game time.</summary>
		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, Engine.clock + time));
	}

	/// <summary>
	/// The host's side of the stand-in: the player loop, the input and the messages that physics sends.
	/// </summary>
	public static class Engine
	{
		/// <summary>Builds the named scene; Application.LoadLevel hands on to it.</summary>
		public static Action<string> SceneLoader;
		public static bool Quitting;
		/// <summary>The key that goes down in the next frame, by name ("escape").</summary>
		public static string KeyDown;
		public static float Horizontal;
		public static Vector3 Acceleration;

		internal static string pendingScene;
		internal static double clock;
		internal static readonly List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		static readonly List<(GameObject target, string message, object argument)> messages = new List<(GameObject, string, object)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public static IEnumerable<GameObject> Objects => GameObject.all;
		public static GameObject Find (string name) => GameObject.all.FirstOrDefault (o => o.name == name);

		/// <summary>Drops every object, builds the scene anew and wakes it.</summary>
		public static void LoadScene (string name)
		{
			GameObject.all.Clear ();
			invokes.Clear ();
			messages.Clear ();
			pendingScene = null;
			SceneLoader (name);
			Begin ();
		}

		/// <summary>A physics message for the scripts of target, delivered in the next frame after FixedUpdate.</summary>
		public static void Send (GameObject target, string message, object argument) => messages.Add ((target, message, argument));

		public static void Frame ()
		{
			Begin ();
			clock += Time.deltaTime;
			Each ("FixedUpdate");
			foreach (var (target, message, argument) in messages.ToList ()) {
				foreach (var script in target.GetComponents<MonoBehaviour> ()) Call (script, message, argument);
			}
			messages.Clear ();
			Each ("Update");
			foreach (var due in invokes.Where (i => i.due <= clock).ToList ()) {
				invokes.Remove (due);
				Call (due.script, due.method);
			}
			KeyDown = null;
			if (pendingScene != null) LoadScene (pendingScene);
		}

		static List<MonoBehaviour> Scripts () => GameObject.all.SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();

		static void Each (string method)
		{
			foreach (var script in Scripts ()) Call (script, method);
		}

		/// <summary>Awake on each active script not yet awake, then Start on each not yet started.</summary>
		static void Begin ()
		{
			foreach (var script in Scripts ().Where (s => !s.awoken && s.gameObject.activeInHierarchy)) {
				script.awoken = true;
				Call (script, "Awake");
			}
			foreach (var script in Scripts ().Where (s => !s.started && s.gameObject.activeInHierarchy)) {
				script.started = true;
				Call (script, "Start");
			}
		}

		/// <summary>Calls the script's method of that name, as Unity finds it, while its object is active.</summary>
		static void Call (MonoBehaviour script, string method, params object[] arguments)
		{
			if (!script.gameObject.activeInHierarchy) return;
			var key = (script.GetType (), method);
			if (!methods.TryGetValue (key, out var found)) {
				methods[key] = found = key.Item1.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			found?.Invoke (script, BindingFlags.DoNotWrapExceptions, null, found.GetParameters ().Length == 0 ? null : arguments, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene is built again at the end of the frame.</summary>
		public static void LoadScene (string sceneName) => Engine.pendingScene = sceneName;
	}
}
