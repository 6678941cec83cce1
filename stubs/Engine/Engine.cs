// Stand-in for the game engine's player loop: a small driver (not an engine API) that loads a scene built in code and steps its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal double waitUntil;
		internal bool done;
	}

	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		public static readonly List<string> Log = new List<string>();

		static List<GameObject> _objects = new List<GameObject>();
		static HashSet<Component> _awoken = new HashSet<Component>();
		static HashSet<Component> _started = new HashSet<Component>();
		static List<Coroutine> _coroutines = new List<Coroutine>();
		static List<Tuple<MonoBehaviour, string, double>> _invokes = new List<Tuple<MonoBehaviour, string, double>>();
		static Dictionary<string, MethodInfo[]> _methods = new Dictionary<string, MethodInfo[]>();
		static bool _loading;
		internal static double time;
		internal static int inFlight;
		internal static List<string> gui = new List<string>();
		static List<string> _lastGui = new List<string>();
		internal static string pendingClick;
		internal static bool clicked;
		internal static int pendingField;
		internal static string pendingText;
		internal static int fieldCount;

		public static void LoadScene(Action build)
		{
			foreach (GameObject go in _objects.ToArray())
			{
				if (go.transform.parent == null) DestroyObject(go);
			}
			_objects.Clear();
			_awoken.Clear();
			_started.Clear();
			_coroutines.Clear();
			_invokes.Clear();
			_lastGui.Clear();
			Log.Clear();
			time = 0;
			_loading = true;
			try { build(); }
			finally { _loading = false; }
			foreach (GameObject go in _objects.ToArray())
			{
				go.awake = true;
			}
			foreach (GameObject go in _objects.ToArray())
			{
				if (go.activeInHierarchy) AwakeObject(go);
			}
		}

		public static void Prefab(GameObject go)
		{
			go.isAsset = true;
			_objects.Remove(go);
			foreach (Transform child in go.transform) Prefab(child.gameObject);
		}

		internal static void Register(GameObject go)
		{
			_objects.Add(go);
			go.awake = !_loading;
		}

		internal static bool InScene(GameObject go) { return go.awake && !go.isAsset && !go.destroyed; }

		static void AwakeObject(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				AwakeComponent(c);
			}
		}

		internal static void AwakeComponent(Component c)
		{
			if (_awoken.Add(c))
			{
				SendMessageTo(c, "Awake");
			}
			if (!(c is Behaviour) || ((Behaviour)c).enabled) SendMessageTo(c, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (active) AwakeObject(go);
			else
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is Behaviour && ((Behaviour)c).enabled) SendMessageTo(c, "OnDisable");
					if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c);
				}
			}
			foreach (Transform child in go.transform)
			{
				if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
			}
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go.destroyed) return;
			if (InScene(go) && go.activeInHierarchy) ActiveChanged(go, false);
			go.destroyed = true;
			foreach (Component c in go.components.ToArray()) Destroyed(c);
			foreach (Transform child in go.transform) DestroyObject(child.gameObject);
			go.transform.parent = null;
			_objects.Remove(go);
		}

		// A component that was awake gets OnDestroy once, as the engine sends it.
		internal static void Destroyed(Component c)
		{
			if (_awoken.Remove(c)) SendMessageTo(c, "OnDestroy");
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in _objects)
			{
				// Each object's own name is compared whole, so a slash-separated path such as
				// "Parent/Child" matches only an object named exactly that; Unity's
				// GameObject.Find also accepts a path through the hierarchy.
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		// Copies an object with its children; references inside the copy to the original's parts point at the copy.
		internal static Object Clone(Object original, Vector3? position)
		{
			GameObject root = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneObject(root, map);
			copy.name = root.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			foreach (Object o in map.Values)
			{
				if (o is Component) Remap(o, map);
			}
			List<GameObject> made = new List<GameObject>();
			foreach (Object o in map.Keys)
			{
				if (o is GameObject) made.Add((GameObject)map[o]);
			}
			foreach (GameObject go in made) Register(go);
			if (!_loading)
			{
				foreach (GameObject go in made)
				{
					if (go.activeInHierarchy) AwakeObject(go);
				}
			}
			return map[original];
		}

		static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, false);
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.localRotation = source.transform.localRotation;
			if (!source.activeSelf) go.SetActive(false);
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field as it is, private and non-serialized ones
				// included, and a List field still points at the original's list; Unity's
				// Instantiate copies only serialized fields and gives the copy its own lists.
				Component cc = (Component)c.ShallowCopy();
				cc.gameObject = go;
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform)
			{
				CloneObject(child.gameObject, map).transform.parent = go.transform;
			}
			return go;
		}

		static void Remap(object target, Dictionary<Object, Object> map)
		{
			for (Type t = target.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(target);
					// Only fields that hold an Object, or an array of them, are pointed at the
					// copy; objects inside a List keep pointing at the original's parts, while
					// Unity also remaps references inside serialized lists.
					if (v is Object && map.ContainsKey((Object)v)) f.SetValue(target, map[(Object)v]);
					else if (v is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
						{
							Object e = (Object)a.GetValue(i);
							if (e != null && map.ContainsKey(e)) a.SetValue(map[e], i);
						}
						f.SetValue(target, a);
					}
				}
			}
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (!_methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && list.Count == 0; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
					}
				}
				found = list.ToArray();
				_methods[key] = found;
			}
			return found;
		}

		// Calls a message by name whatever its access; the argument is converted to the parameter's type.
		internal static bool SendMessageTo(Component c, string name, object value = null)
		{
			MethodInfo[] methods = Methods(c.GetType(), name);
			if (methods.Length == 0) return false;
			MethodInfo method = null;
			object[] args = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				object converted;
				if (ps.Length == 0)
				{
					if (method == null || value == null) { method = m; args = new object[0]; }
				}
				else if (value != null && ps[0].ParameterType.IsInstanceOfType(value)) { method = m; args = new object[] { value }; break; }
				else if (value != null && (method == null || args.Length == 0) && TryConvert(value, ps[0].ParameterType, out converted)) { method = m; args = new object[] { converted }; }
			}
			if (method == null) return false;
			try { method.Invoke(c, args); }
			catch (TargetInvocationException e) { Exception(c, name, e.InnerException); }
			return true;
		}

		static bool TryConvert(object value, Type type, out object converted)
		{
			converted = value;
			if (type.IsInstanceOfType(value)) return true;
			try
			{
				converted = type.IsEnum ? Enum.Parse(type, value.ToString()) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
				return true;
			}
			catch (Exception) { return false; }
		}

		static void Exception(Object c, string where, Exception e)
		{
			Debug.Write("EXCEPTION: " + c.name + "." + where + ": " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.stack.Push(routine);
			Resume(co);
			if (!co.done) _coroutines.Add(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in _coroutines)
			{
				if (co.owner == owner) co.done = true;
			}
			_coroutines.RemoveAll(co => co.owner == owner);
		}

		static bool Ready(Coroutine co)
		{
			if (co.waitFor is WWW) return ((WWW)co.waitFor).isDone;
			if (co.waitFor is Coroutine) return ((Coroutine)co.waitFor).done;
			return time >= co.waitUntil;
		}

		static void Resume(Coroutine co)
		{
			try
			{
				while (co.stack.Count > 0)
				{
					IEnumerator e = co.stack.Peek();
					if (!e.MoveNext())
					{
						co.stack.Pop();
						continue;
					}
					object y = e.Current;
					co.waitFor = y;
					co.waitUntil = time + FrameTime / 2;
					if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
					if (y is WaitForSeconds) co.waitUntil = time + ((WaitForSeconds)y).seconds - FrameTime / 2;
					return;
				}
			}
			catch (Exception ex) { Exception(co.owner, "coroutine", ex); }
			co.done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			_invokes.Add(Tuple.Create(owner, method, time + delay - FrameTime / 2));
		}

		static IEnumerable<Component> Live()
		{
			foreach (GameObject go in _objects.ToArray())
			{
				if (!go.activeInHierarchy || go.destroyed) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour && ((Behaviour)c).enabled && _awoken.Contains(c) && !go.destroyed) yield return c;
				}
			}
		}

		public static void Step()
		{
			if (inFlight > 0) Thread.Sleep((int)(FrameTime * 1000));
			time += FrameTime;
			foreach (Component c in Live())
			{
				if (_started.Add(c)) SendMessageTo(c, "Start");
			}
			foreach (Component c in Live())
			{
				SendMessageTo(c, "Update");
			}
			foreach (Coroutine co in _coroutines.ToArray())
			{
				if (co.done || !co.owner.gameObject.activeInHierarchy) co.done = true;
				else if (Ready(co)) Resume(co);
			}
			_coroutines.RemoveAll(co => co.done);
			foreach (var inv in _invokes.ToArray())
			{
				if (inv.Item3 > time) continue;
				_invokes.Remove(inv);
				if (inv.Item1.gameObject.activeInHierarchy) SendMessageTo(inv.Item1, inv.Item2);
			}
			gui.Clear();
			fieldCount = 0;
			clicked = false;
			foreach (Component c in Live())
			{
				GUILayout.Flush();
				SendMessageTo(c, "OnGUI");
				GUILayout.EndGUI();
			}
			_lastGui = new List<string>(gui);
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++) Step();
		}

		public static bool RunUntil(Func<bool> done, float maxSeconds)
		{
			for (float t = 0; t < maxSeconds; t += FrameTime)
			{
				if (done()) return true;
				Step();
			}
			return done();
		}

		public static bool Click(string text)
		{
			pendingClick = text.Trim();
			Step();
			pendingClick = null;
			return clicked;
		}

		public static void Type(int field, string text)
		{
			pendingField = field;
			pendingText = text;
			Step();
			pendingField = 0;
		}

		public static void Send(string objectName, string method, string arg)
		{
			GameObject go = Find(objectName);
			if (go == null) Debug.LogError("No active object " + objectName);
			else go.SendMessage(method, arg);
		}

		public static string Screen()
		{
			StringBuilder sb = new StringBuilder();
			foreach (string line in _lastGui) sb.AppendLine(line);
			foreach (GameObject go in _objects)
			{
				if (go.transform.parent == null) Describe(go, sb, 0);
			}
			return sb.ToString();
		}

		static void Describe(GameObject go, StringBuilder sb, int depth)
		{
			if (!go.activeInHierarchy) return;
			List<string> parts = new List<string>();
			foreach (Component c in go.components)
			{
				string s = c.ToString();
				if (s != string.Empty) parts.Add(s);
			}
			sb.Append(' ', depth * 2).Append(go.name).Append(": ").AppendLine(string.Join("; ", parts));
			foreach (Transform child in go.transform) Describe(child.gameObject, sb, depth + 1);
		}
	}
}
