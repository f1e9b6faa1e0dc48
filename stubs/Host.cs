// Stand-in for the Unity player that loads and runs the scripts: Host runs frames and scenes, and
// Time, Input, Application, Debug and Gizmos answer the scripts from it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroying = new List<Object>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int frame, loadedLevel = -1, levelToLoad = -1;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int startFrame;
		}

		/// <summary>
		/// Registers a scene builder in build order; a name given again replaces its builder.
		/// </summary>
		public static void AddScene(string name, Action build)
		{
			int index = SceneIndex(name);
			if (index < 0) scenes.Add((name, build)); else scenes[index] = (name, build);
		}

		internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
		internal static string SceneName(int index) => index < 0 ? "" : scenes[index].name;

		internal static void RequestLoad(int index, object asked)
		{
			if (index >= 0 && index < scenes.Count) levelToLoad = index;
			else Console.Error.WriteLine($"Level '{asked}' couldn't be loaded because it is not added to the build settings.");
		}

		/// <summary>
		/// Runs one frame of 0.02 s with these keys held.
		/// </summary>
		public static void Step(params string[] keysHeld)
		{
			Input.Hold(keysHeld);
			frame++;
			List<MonoBehaviour> waking;
			// Awake waits until the start of the next Step here, unlike Unity, which calls it as
			// soon as a script is added to or instantiated on an active object. The loop repeats,
			// so scripts added during Awake also wake this frame.
			while ((waking = Scripts().Where(s => !s.awoken).ToList()).Count > 0)
				foreach (MonoBehaviour script in waking)
					if (script.gameObject.active) { script.awoken = true; Call(script, "Awake"); }
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started && s.enabled))
			{
				script.started = true;
				Call(script, "Start");
			}
			// FixedUpdate and the physics step run exactly once per frame here, while Unity runs
			// them zero or more times depending on the elapsed time.
			Run("FixedUpdate");
			Physics.Step();
			Run("Update");
			foreach (Routine routine in routines.ToList())
				if (!routine.owner || !routine.owner.gameObject.active) routines.Remove(routine);
				else if (routine.startFrame != frame && Time.time >= routine.until && !Advance(routine)) routines.Remove(routine);
			Run("LateUpdate");
			foreach (Object obj in destroying.ToList()) Kill(obj);
			destroying.Clear();
			if (levelToLoad >= 0) Load();
		}

		// The components of type T on active objects.
		internal static List<T> Active<T>() => objects.Where(o => o.active).SelectMany(o => o.components.OfType<T>()).ToList();
		static List<MonoBehaviour> Scripts() => Active<MonoBehaviour>();

		static void Run(string method)
		{
			foreach (MonoBehaviour script in Scripts())
				if (script.awoken && script.enabled && script.gameObject.active && !script.destroyed) Call(script, method);
		}

		static void Load()
		{
			loadedLevel = levelToLoad;
			levelToLoad = -1;
			foreach (GameObject obj in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Kill(obj);
			scenes[loadedLevel].build();
		}

		static void Kill(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component) component.gameObject.components.Remove(component);
			if (!(obj is GameObject gameObject)) return;
			objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform) Kill(child.gameObject);
			gameObject.components.ForEach(c => c.destroyed = true);
		}

		/// <summary>
		/// Calls a method by name on one script, with value if it takes one parameter; a method
		/// returning IEnumerator starts as a coroutine. False when the script has no such method.
		/// </summary>
		static bool Call(MonoBehaviour script, string name, object value = null)
		{
			Type type = script.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
				methods[(type, name)] = method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			if (method == null) return false;
			try
			{
				object result = method.Invoke(script, method.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator routine) StartCoroutine(script, routine);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
			return true;
		}

		internal static void Send(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject target in targets.Where(o => o.active).ToList())
				foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
					received |= Call(script, name, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine($"SendMessage {name} has no receiver!");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body, startFrame = frame };
			if (Advance(routine)) routines.Add(routine);
		}

		// Runs to the next yield; false when the coroutine has ended.
		static bool Advance(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return false;
			}
			routine.until = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			return true;
		}

		/// <summary>
		/// Instantiate: copies the object, its children and components; references to anything
		/// inside the copied tree point to the copies.
		/// </summary>
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, copies);
			foreach (Component component in copies.Values.OfType<MonoBehaviour>())
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (field.GetValue(component) is Object target && copies.TryGetValue(target, out Object mapped))
						field.SetValue(component, mapped);
			copy.name += "(Clone)";
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name) { active = original.active, tag = original.tag, layer = original.layer };
			Transform from = original.transform, to = copy.transform;
			copies[original] = copy;
			copies[from] = to;
			to.parent = parent;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Component component in original.components.Skip(1))
			{
				Component clone = (Component)component.Clone();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (Transform child in from) CopyTree(child.gameObject, to, copies);
			return copy;
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 0.02 s per frame here, unlike Unity, where deltaTime is the measured length of
		/// the last frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float time => (float)(Host.frame * 0.02);
	}

	/// <summary>
	/// The keyboard: the keys held this frame, by Unity's names.
	/// </summary>
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

		internal static void Hold(string[] keys)
		{
			before = held;
			held = new HashSet<string>(keys);
		}

		/// <summary>
		/// Only Jump maps to a key here, and any other button name is read as a key of the same
		/// name; Unity looks each button up in its input settings.
		/// </summary>
		static string Key(string button) => button == "Jump" ? "space" : button;
		public static bool anyKey => held.Count > 0;
		public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
		public static bool GetButton(string name) => held.Contains(Key(name));
		public static bool GetButtonDown(string name) => GetKeyDown(Key(name));
		public static bool GetButtonUp(string name) => !held.Contains(Key(name)) && before.Contains(Key(name));

		/// <summary>
		/// Any axis other than Horizontal reads the up and down keys here, while Unity throws for
		/// an axis that is not set up in its input settings.
		/// </summary>
		public static float GetAxisRaw(string axis) => axis == "Horizontal" ? Axis("right", "d") - Axis("left", "a") : Axis("up", "w") - Axis("down", "s");
		static float Axis(string key, string other) => held.Contains(key) || held.Contains(other) ? 1 : 0;
	}

	public static class Application
	{
		public static int loadedLevel => Host.loadedLevel;
		public static string loadedLevelName => Host.SceneName(Host.loadedLevel);
		public static void LoadLevel(int index) => Host.RequestLoad(index, index);
		public static void LoadLevel(string name) => Host.RequestLoad(Host.SceneIndex(name), name);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Gizmos
	{
		/// <summary>
		/// Writes a line where the editor would draw the icon.
		/// </summary>
		public static void DrawIcon(Vector3 center, string name) => Console.WriteLine($"Gizmo icon {name} at {center}");
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) => this.type = type;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
