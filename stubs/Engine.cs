// Stand-in for the Unity engine's player loop and scene management (Time, Input, Screen, Debug,
// Application, WaitForSeconds), with the host's side in Engine: a builder for each scene index,
// level loads, and frames run with that frame's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float step = 0.02f;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static double time, levelTime;
		internal static int? levelToLoad;
		static int frame;
		static string screen = "";

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double at;
		}

		public static void Register(int index, Action builder) => builders[index] = builder;

		/// <summary>An object made to be cloned: it takes no part in the frames, its clones do.</summary>
		public static GameObject Prefab(string name)
		{
			var prefab = new GameObject(name) { prefab = true };
			scene.Remove(prefab);
			return prefab;
		}

		/// <summary>The scene's objects go, but those kept by DontDestroyOnLoad; the builder places the new ones, and their first screen is printed.</summary>
		public static void Load(int index)
		{
			if (!builders.TryGetValue(index, out Action build))
			{
				Console.WriteLine($"error: level {index} is not in the build");
				return;
			}
			foreach (GameObject gameObject in scene.Where(g => g.transform.parent == null && !kept.Contains(g)).ToArray())
				Remove(gameObject);
			Application.loadedLevel = index;
			// The load ends half way through a frame, so no frame of the level falls on a whole second,
			// where float rounding would let a once-an-interval check (t % interval < deltaTime) pass
			// on two frames running.
			levelTime = -step / 2;
			screen = "";
			build();
		}

		/// <summary>One frame of 0.02 s times the time scale, as the engine runs it.</summary>
		public static void Frame(KeyCode? down = null, KeyCode? up = null, bool click = false, string button = null, float? slider = null)
		{
			(Input.down, Input.up, Input.click, GUI.clicked, GUI.dragged) = (down, up, click, button, slider);
			frame++;
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			levelTime += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			if (Time.timeScale > 0)
			{
				Call("FixedUpdate");
				Physics.Step();
			}
			Call("Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.owner.destroyed)
					routines.Remove(routine);
				else if (frame >= routine.frame && time + 1e-6 >= routine.at)
					Step(routine);
			Draw();
			foreach (var due in destroys.Where(d => d.at <= time + 1e-6).ToArray())
			{
				destroys.Remove(due);
				Remove(due.obj);
			}
			if (levelToLoad is int index)
			{
				levelToLoad = null;
				Load(index);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours() =>
			scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();

		static void Call(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
				Send(behaviour, message);
		}

		/// <summary>Calls the method of that name, private or public, if the component has one; what it throws is logged.</summary>
		internal static void Send(Component component, string message, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine($"exception: {e.InnerException}");
			}
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that much scaled time.</summary>
		internal static void Step(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.body.MoveNext())
				return;
			routine.frame = frame + 1;
			routine.at = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(routine);
		}

		/// <summary>Runs every OnGUI and prints the screen when it differs from the frame before.</summary>
		static void Draw()
		{
			var drawn = new List<(int depth, List<string> items)>();
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
			{
				(GUI.skin, GUI.color, GUI.depth, GUI.drawn) = (null, Color.white, 0, new List<string>());
				Send(behaviour, "OnGUI");
				if (GUI.drawn.Count > 0)
					drawn.Add((GUI.depth, GUI.drawn));
			}
			string now = string.Join(" | ", drawn.OrderByDescending(d => d.depth).SelectMany(d => d.items));
			if (now != screen)
				Console.WriteLine($"screen: {screen = now}");
		}

		static void Remove(Object obj)
		{
			if (obj is Component component)
				component.gameObject.components.Remove(component);
			else if (obj is GameObject gameObject && !gameObject.destroyed)
			{
				foreach (Transform child in gameObject.transform.children.ToArray())
					Remove(child.gameObject);
				gameObject.transform.parent?.children.Remove(gameObject.transform);
				scene.Remove(gameObject);
				kept.Remove(gameObject);
				gameObject.components.ForEach(c => c.destroyed = true);
			}
			if (obj != null)
				obj.destroyed = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad => (float)Engine.levelTime;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Space, Escape, LeftShift }

	public static class Input
	{
		internal static KeyCode? down, up;
		internal static bool click;

		public static bool GetKeyDown(KeyCode key) => down == key;
		public static bool GetKeyUp(KeyCode key) => up == key;
		public static bool GetMouseButtonDown(int button) => button == 0 && click;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static bool lockCursor, showCursor = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine($"warning: {message}");
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.levelToLoad = index;
	}

	public class NotConvertedAttribute : Attribute
	{
	}

	public class NotRenamedAttribute : Attribute
	{
	}
}
