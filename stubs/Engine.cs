// Stand-in for the Unity engine: the host's loop. The host registers a level loader and runs frames with the
// keys and mouse it holds; the engine loads levels, wakes objects, sends messages, finds trigger contacts and
// runs invokes and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Builds the objects of the level it is given, setting their fields as a scene file would.
		/// </summary>
		public static Action<int> levelLoader;
		public static Vector3 mouse;

		internal const float frameTime = 0.02f;
		internal static int frame, pendingLevel = -1;
		internal static bool loading;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static HashSet<string> held = new HashSet<string>(), previous = new HashSet<string>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static double now
		{
			get { return frame * (double)frameTime; }
		}

		/// <summary>
		/// Empties the scene and the loop's state, as at the host's start.
		/// </summary>
		public static void Reset()
		{
			scene.Clear();
			coroutines.Clear();
			invokes.Clear();
			contacts.Clear();
			held.Clear();
			previous.Clear();
			frame = 0;
			pendingLevel = -1;
			mouse = new Vector3(0, 0, 0);
			Application.loadedLevel = 0;
			Random.generator = new System.Random(0);
		}

		/// <summary>
		/// Takes an object made by the level loader out of the scene: it becomes an asset (a prefab).
		/// </summary>
		public static GameObject Asset(GameObject prefab)
		{
			scene.Remove(prefab);
			prefab.inScene = false;
			return prefab;
		}

		public static void Frames(int count, params string[] keys)
		{
			for (int i = 0; i < count; i++)
			{
				Frame(keys);
			}
		}

		/// <summary>
		/// One frame of 0.02 s with these keys and mouse buttons held.
		/// </summary>
		public static void Frame(params string[] keys)
		{
			previous = held;
			held = new HashSet<string>();
			foreach (string key in keys)
			{
				held.Add(key.ToLowerInvariant());
			}
			frame++;
			if (pendingLevel >= 0)
			{
				LoadLevel();
			}
			SendToAll("FixedUpdate");
			TriggerContacts();
			SendToAll("Update");
			RunInvokes();
			RunCoroutines();
			foreach (GameObject gameObject in scene.FindAll(g => g.doomed))
			{
				Remove(gameObject);
			}
		}

		internal static bool Live(GameObject gameObject)
		{
			return gameObject.inScene && !loading;
		}

		internal static void Add(GameObject gameObject)
		{
			if (!gameObject.inScene)
			{
				gameObject.inScene = true;
				scene.Add(gameObject);
			}
		}

		internal static List<Collider> Colliders()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject gameObject in scene)
			{
				Collider collider = gameObject.active ? gameObject.collider : null;
				if (collider != null)
				{
					colliders.Add(collider);
				}
			}
			return colliders;
		}

		static void LoadLevel()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject gameObject in scene.FindAll(g => !g.kept))
			{
				Remove(gameObject);
			}
			Application.loadedLevel = level;
			int first = scene.Count;
			loading = true;
			try
			{
				levelLoader(level);
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject gameObject in scene.GetRange(first, scene.Count - first))
			{
				if (gameObject.active && !gameObject.awake)
				{
					gameObject.Wake();
				}
			}
		}

		static void Remove(GameObject gameObject)
		{
			gameObject.destroyed = true;
			gameObject.inScene = false;
			scene.Remove(gameObject);
			EndCoroutines(gameObject);
			invokes.RemoveAll(i => ReferenceEquals(i.owner.gameObject, gameObject));
		}

		/// <summary>
		/// Start comes before a script's first update.
		/// </summary>
		static void SendToAll(string method)
		{
			foreach (GameObject gameObject in scene.ToArray())
			{
				foreach (MonoBehaviour script in gameObject.Scripts())
				{
					if (!script.started && gameObject.active)
					{
						script.started = true;
						Message(script, "Start");
					}
					if (gameObject.active)
					{
						Message(script, method);
					}
				}
			}
		}

		/// <summary>
		/// OnTriggerEnter goes to both objects when two active colliders start to touch.
		/// </summary>
		static void TriggerContacts()
		{
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.size + b.size)
					{
						continue;
					}
					// The scene only appends and removes, so a pair keeps its order from frame to frame.
					touching.Add((a, b));
					if (!contacts.Contains((a, b)))
					{
						entered.Add((a, b));
					}
				}
			}
			contacts = touching;
			foreach ((Collider a, Collider b) in entered)
			{
				a.gameObject.Send("OnTriggerEnter", b);
				b.gameObject.Send("OnTriggerEnter", a);
			}
		}

		static void RunInvokes()
		{
			foreach (Invocation invocation in invokes.ToArray())
			{
				while (invokes.Contains(invocation) && now >= invocation.next - 1e-6)
				{
					invocation.next += invocation.rate;
					if (invocation.owner.gameObject.active)
					{
						Call(invocation.owner, invocation.method);
					}
				}
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (!coroutine.done && frame > coroutine.frame && now >= coroutine.until - 1e-6)
				{
					Step(coroutine);
				}
			}
			coroutines.RemoveAll(c => c.done);
		}

		/// <summary>
		/// Runs at once up to the first yield; an inactive object starts none.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.active)
			{
				return null;
			}
			Coroutine coroutine = new Coroutine(owner, routine);
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutine.done = true;
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.frame = frame;
			coroutine.until = now + (wait == null ? 0 : wait.seconds);
		}

		internal static void EndCoroutines(GameObject gameObject)
		{
			foreach (Coroutine coroutine in coroutines)
			{
				if (ReferenceEquals(coroutine.owner.gameObject, gameObject))
				{
					coroutine.done = true;
				}
			}
		}

		/// <summary>
		/// A message reaches a method of that name of any visibility; one that returns IEnumerator runs as
		/// a coroutine.
		/// </summary>
		internal static void Message(MonoBehaviour script, string method, params object[] args)
		{
			IEnumerator routine = Call(script, method, args) as IEnumerator;
			if (routine != null)
			{
				script.StartCoroutine(routine);
			}
		}

		internal static object Call(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo found = Find(script.GetType(), method, args.Length);
			return found == null ? null : found.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static MethodInfo Find(Type type, string method, int parameters)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, method, parameters), out found))
			{
				return found;
			}
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (candidate.Name == method && candidate.GetParameters().Length == parameters)
					{
						found = candidate;
					}
				}
			}
			methods[(type, method, parameters)] = found;
			return found;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal double until;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	class Invocation
	{
		internal MonoBehaviour owner;
		internal string method;
		internal double next;
		internal float rate;

		internal Invocation(MonoBehaviour owner, string method, double next, float rate)
		{
			this.owner = owner;
			this.method = method;
			this.next = next;
			this.rate = rate;
		}
	}
}
