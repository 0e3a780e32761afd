// Stand-in for the Unity engine's player loop: messages by name, Invoke, coroutines, the frame,
// trigger checks, Instantiate and Destroy, and the typed commands that stand for the player's
// touches. It is not Unity; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
	public static class Engine
	{
		// Where everything the stand-in reports is printed; the tests swap it.
		public static TextWriter Out = Console.Out;
		static int frameCount;

		internal class Pending { public MonoBehaviour owner; public string method; public float due; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float wake; public int frame; public bool stopped; }

		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<GameObject> toDestroy = new List<GameObject>();
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		const float Epsilon = 1e-4f;

		internal static void Print(string line) => Out.WriteLine(line);

		// Calls the named method, private ones too; false when the component has none.
		internal static bool Send(Component c, string name, params object[] args)
		{
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = c.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				methods[key] = m;
			}
			if (m == null) return false;
			var ps = m.GetParameters();
			var a = new object[ps.Length];
			for (int i = 0; i < a.Length; i++)
				a[i] = i < args.Length && args[i] != null ? args[i] : ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
			try
			{
				m.Invoke(c, a);
			}
			catch (TargetInvocationException e)
			{
				Print("[exception] " + e.InnerException);
			}
			return true;
		}

		static List<Behaviour> Behaviours() => GameObject.all.ToList().SelectMany(g => g.components.OfType<Behaviour>()).ToList();

		static void Broadcast(string name, params object[] args)
		{
			foreach (var b in Behaviours().Where(b => b.enabledSent)) Send(b, name, args);
		}

		internal static void Wake(Behaviour b)
		{
			if (b.destroyed || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled && !b.enabledSent && !b.destroyed && b.gameObject.activeInHierarchy)
			{
				b.enabledSent = true;
				Send(b, "OnEnable");
			}
		}

		// Each behaviour gets one OnEnable, even when a script toggles a child while this runs.
		internal static void WakeTree(GameObject go)
		{
			foreach (var b in go.Tree().SelectMany(g => g.components.OfType<Behaviour>()).ToList()) Wake(b);
		}

		internal static void Sleep(GameObject go)
		{
			var tree = go.Tree();
			foreach (var b in tree.SelectMany(g => g.components.OfType<Behaviour>()).ToList())
			{
				if (b.enabledSent && !b.gameObject.activeInHierarchy)
				{
					b.enabledSent = false;
					Send(b, "OnDisable");
				}
			}
			StopCoroutines(r => tree.Contains(r.owner.gameObject) && !r.owner.gameObject.activeInHierarchy);
		}

		internal static void DestroyNow(GameObject go)
		{
			if (go == null) return;
			var tree = go.Tree();
			var behaviours = tree.SelectMany(g => g.components.OfType<Behaviour>()).ToList();
			foreach (var b in behaviours.Where(b => b.enabledSent))
			{
				b.enabledSent = false;
				Send(b, "OnDisable");
			}
			foreach (var b in behaviours.Where(b => b.awoken)) Send(b, "OnDestroy");
			foreach (var g in tree)
			{
				g.destroyed = true;
				GameObject.all.Remove(g);
				foreach (var c in g.components) c.destroyed = true;
			}
			go.transform.SetParent(null);
			invokes.RemoveAll(p => p.owner.destroyed);
			StopCoroutines(r => r.owner.destroyed);
		}

		// Instantiate: copies the hierarchy and the components' public fields. References into the
		// original point at their copies; references to anything else stay as they are.
		internal static GameObject Clone(GameObject original, Vector3 position)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var root = Copy(original, map);
			root.name = original.name + "(Clone)";
			root.activeSelf = false;
			root.transform.localPosition = position;
			foreach (var pair in map.ToList())
			{
				if (pair.Key is Component src && !(src is Transform))
				{
					// Only public fields are copied, so a private [SerializeField] field keeps the
					// value its constructor gives, unlike Unity's Instantiate, which copies every
					// serialized field.
					foreach (var f in src.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsInitOnly))
						f.SetValue(pair.Value, Map(f.GetValue(src), map));
				}
			}
			root.SetActive(original.activeSelf);
			return root;
		}

		static GameObject Copy(GameObject src, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name) { activeSelf = src.activeSelf, hideFlags = src.hideFlags };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			foreach (var c in src.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
				if (c is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
			}
			foreach (var child in src.transform.children) Copy(child.gameObject, map).transform.SetParent(go.transform);
			return go;
		}

		static object Map(object value, Dictionary<object, object> map)
		{
			if (value != null && map.TryGetValue(value, out var copy)) return copy;
			if (value is Array a && !a.GetType().GetElementType().IsValueType)
			{
				var n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Map(a.GetValue(i), map), i);
				return n;
			}
			return value;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return;
			}
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		internal static void StopCoroutines(Predicate<Routine> which)
		{
			foreach (var r in routines.Where(r => which(r))) r.stopped = true;
			routines.RemoveAll(r => r.stopped);
		}

		static void Step(Routine r)
		{
			bool more = false;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Print("[exception] " + e);
			}
			if (!more || r.stopped)
			{
				r.stopped = true;
				routines.Remove(r);
				return;
			}
			// Any yielded value other than WaitForSeconds, a nested IEnumerator included, waits a
			// single frame here, unlike Unity, which runs a yielded IEnumerator to its end before
			// resuming.
			r.wake = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
			r.frame = frameCount;
		}

		// One frame: Start, Update, coroutines, invokes, trigger checks, then the destroys.
		public static void Frame()
		{
			frameCount++;
			// Time advances by the fixed deltaTime each frame, unlike Unity, where Time.time
			// follows the real clock and deltaTime varies from frame to frame.
			Time.time = frameCount * Time.deltaTime;
			foreach (var b in Behaviours().Where(b => b.enabledSent && !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (var b in Behaviours().Where(b => b.started)) if (b.enabledSent) Send(b, "Update");
			foreach (var r in routines.ToList())
				if (!r.stopped && r.frame < frameCount && Time.time + Epsilon >= r.wake) Step(r);
			foreach (var p in invokes.Where(p => p.due <= Time.time + Epsilon).OrderBy(p => p.due).ToList())
			{
				if (!invokes.Remove(p) || p.owner.destroyed) continue;
				if (!Send(p.owner, p.method)) Debug.LogError("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
			}
			CheckTriggers();
			foreach (var go in toDestroy.ToList()) DestroyNow(go);
			toDestroy.Clear();
		}

		// Sends OnTriggerEnter to both sides when two active sphere colliders start to overlap.
		static void CheckTriggers()
		{
			// Any two enabled sphere colliders count here, with no isTrigger flag or Rigidbody
			// needed, and neither OnTriggerStay nor OnTriggerExit is ever sent. Unity's physics
			// needs a trigger and a Rigidbody and sends both messages.
			var colliders = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<SphereCollider>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var a = colliders[i];
					var b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", b);
					foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", a);
				}
			}
			touching = now;
		}

		public static void Wait(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--) Frame();
		}

		// Empties the world, for a test that loads the scene anew.
		public static void Reset()
		{
			DestroyAll();
			invokes.Clear();
			routines.Clear();
			toDestroy.Clear();
			touching.Clear();
			frameCount = 0;
			Time.time = 0;
			Input.down.Clear();
			CrossPlatformInputManager.Clear();
			PlayerPrefs.Reload();
		}

		// Runs the scene: one frame, then a command a line until the input ends, which quits.
		public static void Run(TextReader input)
		{
			Frame();
			string line;
			while ((line = input.ReadLine()) != null)
			{
				var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0 || words[0].StartsWith("#")) continue;
				Print("> " + string.Join(" ", words));
				try
				{
					Command(words);
				}
				catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
				{
					Print("usage: look | click NAME | key NAME | tap NAME | axis NAME VALUE | wait SECONDS | send OBJECT METHOD [ARG] | pause | resume");
				}
			}
			Quit();
		}

		// As Unity quits: OnApplicationQuit, the saved preferences, then every object is destroyed.
		public static void Quit()
		{
			Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
			DestroyAll();
		}

		static void DestroyAll()
		{
			foreach (var go in GameObject.all.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
		}

		public static void Command(params string[] words)
		{
			switch (words[0])
			{
			case "look":
				foreach (var go in GameObject.all.Where(g => g.transform.parent == null && g.activeSelf && g.hideFlags == HideFlags.None).ToList()) Look(go, 0);
				break;
			case "click":
				var button = GameObject.all.Where(g => g.name == words[1] && g.activeInHierarchy).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.enabled);
				if (button == null)
				{
					Print("no button " + words[1] + " on screen");
					break;
				}
				button.onClick.Invoke();
				Frame();
				break;
			case "key":
				Input.down.Add(Enum.Parse<KeyCode>(words[1]));
				Frame();
				Input.down.Clear();
				break;
			case "tap":
				CrossPlatformInputManager.Tap(words[1]);
				break;
			case "axis":
				CrossPlatformInputManager.axes[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
				Frame();
				break;
			case "wait":
				Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "send":
				var target = GameObject.Find(words[1]);
				if (target == null)
				{
					Print("no object " + words[1]);
					break;
				}
				target.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
				Frame();
				break;
			case "pause":
				Broadcast("OnApplicationFocus", false);
				Broadcast("OnApplicationPause", true);
				break;
			case "resume":
				Broadcast("OnApplicationPause", false);
				Broadcast("OnApplicationFocus", true);
				break;
			default:
				throw new ArgumentException(words[0]);
			}
		}

		static void Look(GameObject go, int depth)
		{
			var parts = go.components.Select(c => c.Look()).Where(s => s != null).ToList();
			Print(new string(' ', 2 * depth) + go.name + (parts.Count > 0 ? ": " + string.Join(" ", parts) : ""));
			foreach (var child in go.transform.children.ToList())
				if (child.gameObject.activeSelf) Look(child.gameObject, depth + 1);
		}
	}
}
