// Stand-in for the Unity engine (not Unity itself): the player loop that runs the scripts
// (Awake, OnEnable, Start, Update, coroutines, InvokeRepeating, 2D triggers, animation time,
// destroy, scene loads), and the calls a host makes to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameStep = 1f / 60;
		// Frames an asynchronous scene load takes, as a device takes time to load a scene.
		public const int AsyncLoadFrames = 60;

		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public float wait; public int frame; }
		internal class Repeat { public MonoBehaviour owner; public string method; public float left, rate; }

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static readonly List<Repeat> invokes = new List<Repeat>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static int frame, loadIn = -1, loadIndex;
		static AsyncOperation loadOp;
		static string logPath;

		// Set by the host: the finger held on the screen (pixels), the keys held, and whether the game quit.
		public static Vector2? touch;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool quit;
		public static int loadedLevel { get; private set; }

		// Starts the player: names the saved-game file and the player log, then loads the first scene.
		public static void Boot(string prefsPath, string playerLog, int firstScene)
		{
			logPath = playerLog;
			PlayerPrefs.Load(prefsPath);
			touch = null;
			keys.Clear();
			quit = false;
			Time.timeScale = 1;
			Load(firstScene);
		}

		// Takes an object the host built out of the scene, as a prefab: it gets no frames and is not found.
		public static GameObject Prefab(GameObject g)
		{
			roots.Remove(g);
			g.inScene = false;
			return g;
		}

		// The scene's objects, parents before their children.
		public static IEnumerable<GameObject> SceneObjects() => roots.ToList().SelectMany(Tree);

		static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));

		static IEnumerable<MonoBehaviour> Live() =>
			SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken);

		// Runs one frame; true when it ended in a scene load.
		public static bool Step()
		{
			frame++;
			Time.deltaTime = FrameStep * Time.timeScale;
			List<MonoBehaviour> behaviours = Live().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours.Where(Alive))
				Call(b, "Update");
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.destroyed) routines.Remove(r);
				else if (r.frame != frame && (r.wait -= Time.deltaTime) <= 1e-5f) Run(r);
			}
			foreach (Repeat r in invokes.ToList())
			{
				if (r.owner.destroyed) invokes.Remove(r);
				else if ((r.left -= Time.deltaTime) <= 1e-5f)
				{
					r.left += r.rate;
					Call(r.owner, r.method);
				}
			}
			Physics();
			foreach (Animator a in SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Animator>()))
				a.normalizedTime += Time.deltaTime * a.speed / a.clipLength;
			return EndOfFrame();
		}

		static bool Alive(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		// Calls the method of that name, private or public, if the behaviour has one. As in the
		// engine, an exception in a script is logged and the frame goes on.
		internal static object Call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return m == null ? null : m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException);
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		// Awake once, when first active, then OnEnable, for the object and its active children.
		internal static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				if (b.enabled) Call(b, "OnEnable");
			}
			foreach (Transform t in g.transform.children.ToList()) Wake(t.gameObject);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator it)
		{
			Routine r = new Routine { owner = owner, it = it };
			routines.Add(r);
			Run(r);
		}

		static void Run(Routine r)
		{
			if (r.it.MoveNext())
			{
				r.frame = frame;
				r.wait = r.it.Current is WaitForSeconds w ? w.seconds : 0;
			}
			else routines.Remove(r);
		}

		// Enter when two enabled boxes begin to overlap, exit when they part; nothing on destroy or disable.
		static void Physics()
		{
			List<BoxCollider2D> boxes = SceneObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].Overlaps(boxes[j]))
						now.Add(boxes[i].id < boxes[j].id ? (boxes[i], boxes[j]) : (boxes[j], boxes[i]));
			foreach ((BoxCollider2D a, BoxCollider2D b) in now.Where(p => !touching.Contains(p)))
				Touch(a, b, "OnTriggerEnter2D");
			foreach ((BoxCollider2D a, BoxCollider2D b) in touching.Where(p => !now.Contains(p) && boxes.Contains(p.Item1) && boxes.Contains(p.Item2)))
				Touch(a, b, "OnTriggerExit2D");
			touching = now;
		}

		static void Touch(BoxCollider2D a, BoxCollider2D b, string message)
		{
			foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(m, message, b);
			foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(m, message, a);
		}

		static bool EndOfFrame()
		{
			foreach (GameObject g in destroyQueue)
			{
				if (g.transform.parent == null) roots.Remove(g); else g.transform.parent.children.Remove(g.transform);
				MarkDestroyed(g);
			}
			destroyQueue.Clear();
			if (loadIn < 0 || loadIn-- > 0) return false;
			Load(loadIndex);
			return true;
		}

		// The object, its children and their components now compare equal to null.
		static void MarkDestroyed(GameObject g)
		{
			foreach (GameObject t in Tree(g)) foreach (Component c in t.components) t.destroyed = c.destroyed = true;
		}

		internal static AsyncOperation LoadLevel(int index, int frames)
		{
			loadIndex = index;
			loadIn = frames;
			return loadOp = new AsyncOperation();
		}

		internal static int SceneIndex(string name) => SceneManager.scenes.FindIndex(s => s.Item1 == name);

		// Replaces the scene: old objects are destroyed, statics kept, and the host builds the new one.
		static void Load(int index)
		{
			foreach (GameObject g in roots) MarkDestroyed(g);
			roots.Clear();
			routines.Clear();
			invokes.Clear();
			touching.Clear();
			destroyQueue.Clear();
			loadIn = -1;
			if (loadOp != null) loadOp.isDone = true;
			loadedLevel = index;
			SceneManager.scenes[index].Item2();
			foreach (GameObject g in roots.ToList()) Wake(g);
		}

		// Clones the object with its children and components; fields that point into the
		// original's hierarchy point into the clone's.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject(g.name) { tag = g.tag, active = g.active };
			map[g] = c;
			map[g.transform] = c.transform;
			if (parent != null) c.transform.SetParent(parent);
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localScale = g.transform.localScale;
			foreach (Component k in g.components.Where(k => !(k is Transform)))
			{
				Component n = (Component)k.Copy();
				if (n is MonoBehaviour b) b.awoken = b.started = false;
				map[k] = n;
				c.components.Add(n);
			}
			foreach (Transform t in g.transform.children) Copy(t.gameObject, c.transform, map);
			return c;
		}

		internal static void Log(object message)
		{
			if (logPath != null) File.AppendAllText(logPath, message + Environment.NewLine);
		}
	}
}
