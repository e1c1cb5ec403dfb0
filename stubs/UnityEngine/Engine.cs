// Stand-in for the Unity engine: the host's side of it. It holds the one scene, runs a frame the
// way the engine does, and loads a scene or builds a prefab through the builders that the host
// registers by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		public static bool quit;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static string pendingScene;
		internal static int frame;
		static readonly Dictionary<IEnumerator, int> coroutines = new Dictionary<IEnumerator, int>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		/// Every object goes, then the scene's builder runs.
		public static void LoadScene(string name)
		{
			Console.WriteLine("scene " + name);
			scene.Clear();
			coroutines.Clear();
			touching.Clear();
			scenes[name]();
		}

		/// Clears the scene, the saved settings, the social platform and the input.
		public static void Reset()
		{
			scene.Clear();
			destroyed.Clear();
			coroutines.Clear();
			touching.Clear();
			PlayerPrefs.ints.Clear();
			pendingScene = null;
			quit = false;
			Social.Active = null;
			Input.mouseDown = Input.mouseHeld = Input.mouseUp = Input.escape = Input.escapeBefore = false;
			Input.touchCount = 0;
		}

		/// One frame over the scene as it stood at the frame's start.
		public static void Frame()
		{
			List<GameObject> objects = scene.ToList();
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start", null);
			}
			behaviours.ForEach(b => Send(b, "FixedUpdate", null));
			foreach (Rigidbody2D body in objects.SelectMany(o => o.components.OfType<Rigidbody2D>()))
			{
				Vector3 p = body.transform.position;
				body.transform.position = new Vector3(p.x + body.velocity.x * frameTime, p.y + body.velocity.y * frameTime, p.z);
			}
			Triggers(objects.SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList());
			behaviours.ForEach(b => Send(b, "Update", null));
			foreach (IEnumerator routine in coroutines.Where(c => c.Value <= frame).Select(c => c.Key).ToList())
			{
				coroutines.Remove(routine);
				Resume(routine, frame);
			}
			foreach (Object gone in destroyed)
			{
				if (gone is GameObject)
					scene.Remove((GameObject)gone);
				else
					((Component)gone).gameObject.components.Remove((Component)gone);
			}
			destroyed.Clear();
			Input.escapeBefore = Input.escape;
			frame++;
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		/// Enter when two boxes, one of them a trigger, begin to overlap with positive area; Stay while
		/// they do; Exit when they part. Boxes that only touch at an edge don't overlap.
		static void Triggers(List<BoxCollider2D> boxes)
		{
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					if ((a.isTrigger || b.isTrigger) && a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y)
					{
						now.Add((a, b));
						SendPair(a, b, touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
					}
				}
			foreach ((BoxCollider2D a, BoxCollider2D b) in touching.Where(p => !now.Contains(p) && boxes.Contains(p.Item1) && boxes.Contains(p.Item2)))
				SendPair(a, b, "OnTriggerExit2D");
			touching = now;
		}

		static void SendPair(Collider2D a, Collider2D b, string message)
		{
			a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, message, b));
			b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, message, a));
		}

		/// Messages are found by name, private as the scripts write them; an exception is logged and the frame goes on.
		static void Send(MonoBehaviour behaviour, string message, object argument)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || !behaviour.enabled)
				return;
			try
			{
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}

		/// Runs a coroutine to its next yield; a WaitForSeconds resumes it once that much frame time has passed.
		internal static void Resume(IEnumerator routine, int from)
		{
			if (!routine.MoveNext())
				return;
			var wait = routine.Current as WaitForSeconds;
			coroutines[routine] = from + (wait == null ? 1 : (int)Math.Round(wait.seconds / frameTime));
		}

		internal static IEnumerable<BoxCollider2D> Colliders()
		{
			return scene.SelectMany(o => o.components.OfType<BoxCollider2D>());
		}
	}
}
