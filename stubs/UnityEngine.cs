// Stand-in for the Unity engine, the host of these scripts, which is not rebuilt here: its object
// model, scenes and player loop, with only the members that the game's scripts call. Engine, at
// the end, is not Unity's: it is the handle through which the host program (example/) registers
// the scenes it builds and drives the loop one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// Unity's null rule: an object destroyed by a scene change compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o && this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			Engine.AwakeActive();
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.AwakeActive();
			return c;
		}

		/// <summary>An active object of the loaded scene with that name, or null.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls the named method, private or not, after that many seconds of scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.now + time });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		/// <summary>Only for the hierarchy: an object is active in it while every parent is active.</summary>
		public Transform parent;

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}
	}

	/// <summary>
	/// Not Unity: the host's handle on this stand-in. It keeps the scenes the host builds, runs the
	/// player loop one frame at a time, and takes the host's key presses and trigger contacts.
	/// </summary>
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		/// <summary>The length of one frame in seconds at a time scale of 1.</summary>
		public const float frameLength = 0.02f;
		/// <summary>The objects of the loaded scene.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Set by Application.Quit: the run is over.</summary>
		public static bool quit;
		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
		internal static int pendingLoad = -1;
		internal static double now;
		static bool building;

		/// <summary>Registers the code that builds the scene of that build index and name.</summary>
		public static void AddScene(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		internal static int SceneIndex(string name)
		{
			foreach (var scene in scenes)
				if (scene.Value.Key == name)
					return scene.Key;
			Debug.LogError("Scene '" + name + "' is not in the build");
			return -1;
		}

		/// <summary>
		/// Destroys the loaded scene's objects, builds the scene asked for, wakes it and starts it, as
		/// Unity does before the new scene's first Update.
		/// </summary>
		public static void LoadScene(int index)
		{
			Unload();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			building = true;
			scenes[index].Value();
			building = false;
			AwakeActive();
			Each("Start");
		}

		static void Unload()
		{
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				foreach (Component c in o.components)
					c.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
		}

		/// <summary>A clean start: no scene, nothing saved, the engine's settings as at launch.</summary>
		public static void Reset()
		{
			Unload();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			QualitySettings.level = QualitySettings.names.Length / 2;
			AndroidJavaObject.installedPackages.Clear();
			keysPressed.Clear();
			keysDown.Clear();
			pendingLoad = -1;
			quit = false;
		}

		/// <summary>The behaviours on active objects, as they are now.</summary>
		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Awake for each behaviour whose object is active for the first time.</summary>
		internal static void AwakeActive()
		{
			if (building)
				return;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.awoken && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy && (message != "Start" || !b.started))
				{
					if (message == "Start")
						b.started = true;
					Send(b, message);
				}
		}

		/// <summary>
		/// One frame: Start where due, Update, the Invokes whose time has come, LateUpdate, then a
		/// scene load asked for during the frame.
		/// </summary>
		public static void Frame()
		{
			now += Time.deltaTime;
			keysDown = keysPressed;
			keysPressed = new HashSet<KeyCode>();
			Each("Start");
			Each("Update");
			foreach (Invocation due in invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(due);
				if (!due.target.destroyed)
					Send(due.target, due.method);
			}
			Each("LateUpdate");
			if (pendingLoad >= 0)
			{
				int index = pendingLoad;
				pendingLoad = -1;
				LoadScene(index);
			}
		}

		/// <summary>The key goes down for the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			keysPressed.Add(key);
		}

		/// <summary>OnTriggerEnter on the object's behaviours, as when it meets the collider's trigger.</summary>
		public static void Trigger(GameObject obj, Collider other)
		{
			foreach (MonoBehaviour b in obj.components.OfType<MonoBehaviour>().ToList())
				Send(b, "OnTriggerEnter", other);
		}

		/// <summary>
		/// Calls a method by name, private or not, if the behaviour has one; an exception is logged,
		/// as Unity logs it, and the loop goes on.
		/// </summary>
		public static void Send(MonoBehaviour b, string message, params object[] args)
		{
			string key = b.GetType().FullName + "." + message;
			if (!messages.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				messages[key] = method;
			}
			try
			{
				method?.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + message + ")");
			}
		}
	}
}
