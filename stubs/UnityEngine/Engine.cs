// Stands in for the Unity engine's part: the loaded level's objects, frames, Awake, Start, Update,
// Invoke, coroutines, Rigidbody2D motion and level loading. Application, Time and WaitForSeconds
// are the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float deltaTime = 0.02f;
		public static List<GameObject> objects = new List<GameObject> ();
		// The builder of each level: what its scene holds, supplied by the program that runs the game.
		public static Action[] levels;
		public static int loadedLevel = -1;
		// What the scripts' callbacks threw, as Unity's console shows it.
		public static List<Exception> errors = new List<Exception> ();
		internal static int nextLevel = -1;
		static int frame;
		static bool loading;
		static List<Timer> timers = new List<Timer> ();

		// An Invoke, a coroutine or a delayed Destroy, due at a frame.
		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public GameObject doomed;
			public int due;
		}

		// Replaces the level's objects with those of the given level; Awake runs once all are there.
		public static void Load (int level)
		{
			objects.Clear ();
			timers.Clear ();
			nextLevel = -1;
			loadedLevel = level;
			loading = true;
			levels [level] ();
			loading = false;
			foreach (GameObject gameObject in objects.ToArray ())
				Wake (gameObject);
		}

		// Something is pending or moving.
		public static bool Busy {
			get {
				return nextLevel >= 0 || timers.Count > 0 || objects.Exists (o => o.activeSelf && o.GetComponent<Rigidbody2D> () is Rigidbody2D body && body.velocity != Vector2.zero);
			}
		}

		public static void Frame ()
		{
			if (nextLevel >= 0)
				Load (nextLevel);
			frame++;
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in objects)
				if (gameObject.activeSelf)
					foreach (Component component in gameObject.components)
						if (component is MonoBehaviour script)
							scripts.Add (script);
			foreach (MonoBehaviour script in scripts)
				if (!script.started && Live (script)) {
					script.started = true;
					Call (script, "Start");
				}
			foreach (MonoBehaviour script in scripts)
				if (Live (script))
					Call (script, "Update");
			foreach (Timer timer in timers.ToArray ())
				if (timer.due <= frame) {
					timers.Remove (timer);
					if (timer.doomed != null)
						Destroy (timer.doomed, 0f);
					else if (!Live (timer.owner))
						continue;
					else if (timer.routine != null)
						Step (timer);
					else
						Call (timer.owner, timer.method);
				}
			foreach (GameObject gameObject in objects.ToArray ()) {
				Rigidbody2D body = gameObject.GetComponent<Rigidbody2D> ();
				if (gameObject.activeSelf && body != null)
					gameObject.transform.position += (Vector3)body.velocity * deltaTime;
			}
		}

		static bool Live (MonoBehaviour script)
		{
			return !script.gameObject.destroyed && script.gameObject.activeSelf;
		}

		static int Frames (float seconds)
		{
			return Math.Max (1, (int)Math.Round (seconds / deltaTime));
		}

		internal static void Wake (GameObject gameObject)
		{
			if (loading || !gameObject.activeSelf)
				return;
			foreach (Component component in gameObject.components.ToArray ())
				if (component is MonoBehaviour script && !script.awoken) {
					script.awoken = true;
					Call (script, "Awake");
				}
		}

		internal static void Destroy (GameObject gameObject, float t)
		{
			if (t > 0) {
				timers.Add (new Timer { doomed = gameObject, due = frame + Frames (t) });
				return;
			}
			gameObject.destroyed = true;
			objects.Remove (gameObject);
		}

		internal static void Invoke (MonoBehaviour owner, string method, float time)
		{
			timers.Add (new Timer { owner = owner, method = method, due = frame + Frames (time) });
		}

		// Runs the coroutine up to its first yield, as Unity does.
		internal static void StartCoroutine (MonoBehaviour owner, string method)
		{
			object routine = Call (owner, method);
			if (routine != null)
				Step (new Timer { owner = owner, routine = (IEnumerator)routine });
		}

		static void Step (Timer timer)
		{
			try {
				if (!timer.routine.MoveNext ())
					return;
			} catch (Exception e) {
				Log (e);
				return;
			}
			WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
			timer.due = frame + (wait == null ? 1 : Frames (wait.seconds));
			timers.Add (timer);
		}

		// Calls a script's method by name, if it has one; what it throws goes to the console.
		internal static object Call (MonoBehaviour script, string method)
		{
			MethodInfo info = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				return info == null ? null : info.Invoke (script, null);
			} catch (TargetInvocationException e) {
				Log (e.InnerException);
				return null;
			}
		}

		static void Log (Exception e)
		{
			errors.Add (e);
			Console.Error.WriteLine (e);
		}
	}

	public static class Application
	{
		// The level is loaded at the start of the next frame.
		public static void LoadLevel (int index)
		{
			Engine.nextLevel = index;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.deltaTime; } }
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
