// Stand-in for the Unity engine: objects, components, scripts and the host's frame loop.
// Only what the game's scripts call, plus the host's part (Host) that loads scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only null is false here, whereas Unity's operator also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool (Object o) => o != null;

		/// <summary>A copy of the object and its components, in the scene at the given pose.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only the object's own components are copied; its children are not, unlike Unity,
			// which clones the whole hierarchy.
			var source = (GameObject)original;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			foreach (var c in source.components.Where (c => !(c is Transform)))
				copy.Add (c.Copy ());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) : this (name, true) { }

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			transform = Add (new Transform ());
			if (inScene)
				Host.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => active = value;

		public T GetComponent<T> () where T : Component => (T)components.Find (c => c is T);
		public Component GetComponent (string type) => components.Find (c => c.GetType ().Name == type);
		public T AddComponent<T> () where T : Component, new() => Add (new T ());

		internal T Add<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour b) {
				b.started = false;
				b.routines = new List<Routine> ();
				if (activeInHierarchy)
					b.Call ("Awake");
			}
			return component;
		}

		/// <summary>Calls the named method on every script of this object that has it.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			// A name that no script has does nothing here, while Unity's SendMessage by default
			// logs an error for a missing receiver.
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				b.Call (methodName, value);
		}

		public static GameObject Find (string name) => Host.objects.Find (g => g.activeInHierarchy && g.name == name);
		public static GameObject FindGameObjectWithTag (string tag) => Host.objects.Find (g => g.activeInHierarchy && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		internal Component Copy () => (Component)MemberwiseClone ();
	}

	public class Behaviour : Component { }

	internal class Routine
	{
		internal readonly IEnumerator steps;
		internal float until;
		internal Routine (IEnumerator steps) => this.steps = steps;

		internal bool Next ()
		{
			if (!steps.MoveNext ())
				return false;
			until = Time.time + (steps.Current is WaitForSeconds wait ? wait.seconds : 0);
			return true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Routine> routines = new List<Routine> ();

		/// <summary>Runs the routine to its first yield now; the host resumes it after Update.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			var r = new Routine (routine);
			if (r.Next ())
				routines.Add (r);
		}

		public void StopCoroutine (string methodName) => routines.RemoveAll (r => r.steps.GetType ().Name.Contains ("<" + methodName + ">"));
		public void StopAllCoroutines () => routines.Clear ();
		public static void print (object message) => Debug.Log (message);

		internal void Call (string method, object value = null)
		{
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}

		internal void Resume ()
		{
			foreach (var r in routines.ToList ())
				if (routines.Contains (r) && Time.time >= r.until && !r.Next ())
					routines.Remove (r);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				var p = position;
				var r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public int childCount => children.Count;
		public Transform GetChild (int index) => children [index];
		public Transform FindChild (string name) => children.Find (c => c.gameObject.name == name);
		public void Rotate (Vector3 eulers) => localRotation = localRotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		/// <summary>
		/// Plain settable fields that the host advances, where Unity's are read-only.
		/// </summary>
		public static float deltaTime, time, timeScale = 1;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor;
		public static int loadedLevel { get; internal set; }
		internal static int pending = -1;

		/// <summary>At the end of the frame the scene is emptied and the host's scene index is built.</summary>
		public static void LoadLevel (int index) => pending = index;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) => ints.TryGetValue (key, out var v) ? v : defaultValue;
		public static void SetInt (string key, int value) => ints [key] = value;
		/// <summary>
		/// Save does nothing here, and values live only in memory for the process; Unity writes
		/// them to disk.
		/// </summary>
		public static void Save () { }
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		/// <summary>Draws nothing: there is no renderer.</summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color = default) { }
	}

	public static class Resources
	{
		/// <summary>Resources/path.prefab beside the game: a placeholder listing its components, one type a line.</summary>
		public static Object Load (string path)
		{
			var file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".prefab");
			if (!File.Exists (file))
				return null;
			var prefab = new GameObject (path, false);
			foreach (var line in File.ReadAllLines (file).Select (l => l.Trim ()).Where (l => l != "" && !l.StartsWith ("#")))
				prefab.Add ((Component)Activator.CreateInstance (typeof (Component).Assembly.GetType ("UnityEngine." + line, true)));
			return prefab;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static bool mouseDown;
		/// <summary>
		/// Only button 0 can be down here, while Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown (int button) => button == 0 && mouseDown;
	}

	/// <summary>
	/// ScreenPointToRay does no projection: unlike Unity, whose screen points are pixels and whose
	/// rays spread with the camera's view, it shifts the origin by the point's x and y.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();

		/// <summary>A ray along the camera's forward, from its position moved by the screen point.</summary>
		public Ray ScreenPointToRay (Vector3 position) =>
			new Ray (transform.position + transform.rotation * new Vector3 (position.x, position.y, 0), transform.forward);
	}

	/// <summary>The host's part: the scene list, scene loading, taps and the frame step.</summary>
	public static class Host
	{
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();

		public static void Load (int index)
		{
			objects.Clear ();
			Application.pending = -1;
			Application.loadedLevel = index;
			if (Scenes.TryGetValue (index, out var build))
				build ();
		}

		/// <summary>The mouse goes down at the screen point for the next frame.</summary>
		public static void Tap (Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.mouseDown = true;
		}

		public static void Step (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var scripts = objects.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			Each (scripts, b => { if (!b.started) { b.started = true; b.Call ("Start"); } });
			Each (scripts, b => { if (b.started) b.Call ("Update"); });
			Each (scripts, b => b.Resume ());
			Each (scripts, b => { if (b.started) b.Call ("LateUpdate"); });
			foreach (var b in scripts.Where (b => !b.gameObject.activeInHierarchy))
				b.StopAllCoroutines ();
			Input.mouseDown = false;
			if (Application.pending >= 0)
				Load (Application.pending);
		}

		static void Each (List<MonoBehaviour> scripts, Action<MonoBehaviour> act)
		{
			foreach (var b in scripts)
				if (b.gameObject.activeInHierarchy)
					act (b);
		}
	}
}

// The scripts only name these two namespaces in using lines.
namespace UnityEngine.SceneManagement { class Named { } }
namespace UnityEngine.EventSystems { class Named { } }
