// Stand-in for the game engine's player loop: the host steps frames, delivers messages, clones and destroys objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// What the engine does around the scripts: frames (Start, FixedUpdate at 0.02 s, Update, coroutines,
	/// LateUpdate, delayed destroys), scene loads, input, and a reset that empties the world for tests.
	/// </summary>
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static bool inFrame;
		internal static string pendingLevel;
		static float fixedAccumulator;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Called after Application.LoadLevel has emptied the world, with the level's name, so the host can build the scene.</summary>
		public static event Action<string> LevelLoaded;
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }
		/// <summary>The device language; null reads it from this machine's LANG.</summary>
		public static SystemLanguage? Language;

		[ModuleInitializer]
		internal static void InvariantCulture()
		{
			// Unity leaves the thread culture as the system sets it; here the whole process is set
			// to the invariant culture, so the parsing and formatting of numbers ignore the
			// machine's locale.
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}

		/// <summary>Empties the world, time, input and level; saved data is wiped unless kept, in which case it is read back from its file as on a new start.</summary>
		public static void Reset(bool keepSavedData = false)
		{
			InvariantCulture();
			// The world is torn down as the engine does it: scripts get OnDisable and OnDestroy.
			foreach (GameObject go in objects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null)
				{
					try { DestroyNow(go); }
					catch (Exception e) { Debug.LogError(e); }
				}
			objects.Clear(); coroutines.Clear(); destroyQueue.Clear();
			inFrame = false; pendingLevel = null; fixedAccumulator = 0; QuitRequested = false; LevelLoaded = null; Language = null;
			Time.Reset(); Input.Reset(); Screen.Reset(); Application.loadedLevelName = "";
			QualitySettings.level = 0; Random.state = new System.Random(0);
			PlayerPrefs.Reload(keepSavedData);
		}

		/// <summary>Takes an object out of the scene so it acts as a prefab: it gets no calls and Find does not see it.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			var all = new List<GameObject>();
			Collect(go, all);
			foreach (GameObject g in all) { objects.Remove(g); g.m_IsAsset = true; }
			return go;
		}

		/// <summary>
		/// Puts a script on a new object as a scene file would: inactive while its unset public fields of engine part types
		/// get children named after the field (carrying that part), and setup adds the rest; then active (Awake, OnEnable).
		/// </summary>
		public static T Spawn<T>(string name, Action<T> setup = null) where T : MonoBehaviour
		{
			var go = new GameObject(name);
			go.SetActive(false);
			T script = go.AddComponent<T>();
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(script) != null || !(f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)) || f.FieldType.IsAbstract) continue;
				GameObject child = Child(go, f.Name);
				f.SetValue(script, f.FieldType == typeof(GameObject) ? child : typeof(Transform).IsAssignableFrom(f.FieldType) ? child.transform : (object)child.AddComponent(f.FieldType));
			}
			if (setup != null) setup(script);
			go.SetActive(true);
			return script;
		}

		/// <summary>The object at a path below root, made (with its parents) when missing.</summary>
		public static GameObject Child(GameObject root, string path)
		{
			Transform t = root.transform;
			foreach (string part in path.Split('/'))
			{
				Transform next = t.Find(part);
				if (next == null)
				{
					var go = new GameObject(part);
					if (root.m_IsAsset) MakePrefab(go);
					next = go.transform;
					next.SetParent(t, false);
				}
				t = next;
			}
			return t.gameObject;
		}

		public static void KeyDown(KeyCode key) { Input.pendingDown.Add(key); }
		public static void KeyUp(KeyCode key) { Input.pendingUp.Add(key); }
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
		public static void SetMouseButton(int button, bool held) { Input.mouse[button] = held; }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
		public static void SetJoysticks(params string[] names) { Input.joysticks = names; }

		/// <summary>Sends OnApplicationPause(paused) to every script, as when the app goes to background and back.</summary>
		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }

		/// <summary>Steps frames of dt for that many seconds.</summary>
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-5f; t += dt) Step(dt);
		}

		/// <summary>One frame of dt real seconds.</summary>
		public static void Step(float dt = 1f / 60f)
		{
			inFrame = true;
			Time.unscaledDeltaTime = dt;
			Time.unscaledTime += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			Input.BeginFrame();
			foreach (Behaviour b in Live())
				if (!b.m_Started && b.isActiveAndEnabled) { b.m_Started = true; Call(b, "Start", null); }
			fixedAccumulator += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			// There is no cap like the engine's Time.maximumDeltaTime: a 0.5 s frame at the 0.02 s
			// fixed step runs 25 FixedUpdate passes in this one Step.
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (Behaviour b in Live()) if (b.m_Started && b.isActiveAndEnabled) Call(b, "FixedUpdate", null);
			}
			Time.deltaTime = frameDelta;
			foreach (Behaviour b in Live()) if (b.m_Started && b.isActiveAndEnabled) Call(b, "Update", null);
			foreach (Coroutine c in coroutines.ToArray()) if (Ready(c)) Advance(c);
			coroutines.RemoveAll(c => c.m_Done);
			foreach (Behaviour b in Live()) if (b.m_Started && b.isActiveAndEnabled) Call(b, "LateUpdate", null);
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= Time.time + 1e-5f) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
			inFrame = false;
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; LoadLevel(level); }
		}

		internal static IEnumerable<Behaviour> Live()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour && !c.m_Destroyed && go.activeInHierarchy) yield return (Behaviour)c;
		}

		internal static void Broadcast(string message, object value)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour && !c.m_Destroyed) Call(c, message, value);
		}

		internal static void LoadLevel(string level)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.m_Parent == null && !go.m_DontDestroy) DestroyNow(go);
			Application.loadedLevelName = level;
			if (LevelLoaded != null) LevelLoaded(level);
		}

		// ---- messages ----

		static MethodInfo Find(Type type, string name, object value)
		{
			string key = type.FullName + ":" + name + ":" + (value == null ? "" : value.GetType().FullName);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 || (ps.Length == 1 && (value == null || ps[0].ParameterType.IsInstanceOfType(value)))) { found = m; break; }
				}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a script's method by name with 0 or 1 argument; an IEnumerator result runs as a coroutine.</summary>
		internal static bool Call(Component c, string name, object value)
		{
			MethodInfo m = Find(c.GetType(), name, value);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			object result;
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
			return true;
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour && !c.m_Destroyed) received |= Call(c, name, value);
			return received;
		}

		// ---- life cycle ----

		internal static Component Create(Type type)
		{
			if (type == typeof(Transform) || type == typeof(RectTransform)) throw new ArgumentException("A GameObject has its Transform already");
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return (Component)(ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type));
		}

		internal static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform t in go.transform.m_Children.ToArray()) Collect(t.gameObject, into);
		}

		internal static void Awaken(Behaviour b)
		{
			if (!b.m_Awoken) { b.m_Awoken = true; Call(b, "Awake", null); }
			if (b.m_Enabled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy) Enable(b);
		}
		internal static void Enable(Behaviour b) { if (!b.m_OnEnableSent) { b.m_OnEnableSent = true; Call(b, "OnEnable", null); } }
		internal static void Disable(Behaviour b) { if (b.m_OnEnableSent) { b.m_OnEnableSent = false; Call(b, "OnDisable", null); } }

		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
				if (c is Behaviour && !c.m_Destroyed && go.activeInHierarchy) Awaken((Behaviour)c);
		}
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
				if (c is Behaviour) { Disable((Behaviour)c); if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is Component && !(obj is Transform)) { DestroyComponent((Component)obj); return; }
			GameObject root = obj is Transform ? ((Transform)obj).gameObject : (GameObject)obj;
			var all = new List<GameObject>();
			Collect(root, all);
			foreach (GameObject go in all)
				foreach (Component c in go.m_Components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
			if (root.transform.m_Parent != null) root.transform.m_Parent.m_Children.Remove(root.transform);
			foreach (GameObject go in all) { go.m_Destroyed = true; go.transform.m_Destroyed = true; objects.Remove(go); }
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			var b = c as Behaviour;
			if (b != null)
			{
				if (c.gameObject.activeInHierarchy) Disable(b);
				if (b is MonoBehaviour) StopCoroutines((MonoBehaviour)b);
				if (b.m_Awoken) Call(b, "OnDestroy", null);
			}
			c.m_Destroyed = true;
			c.gameObject.m_Components.Remove(c);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { m_Owner = owner };
			c.m_Stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines) if (c.m_Owner == (object)owner) c.m_Done = true;
		}

		static bool Ready(Coroutine c)
		{
			if (c.m_Done) return false;
			if (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.activeInHierarchy) { c.m_Done = true; return false; }
			object w = c.m_Waiting;
			if (w is WaitForSeconds) return Time.time + 1e-5f >= c.m_ResumeAt;
			// Every yield other than WaitForSeconds resumes on the next frame, after Update. That
			// includes WaitForFixedUpdate, WaitForEndOfFrame and a yielded Coroutine. The engine
			// resumes these after the physics step, at the end of the frame, or when that
			// coroutine finishes.
			return Time.frameCount > c.m_ResumeFrame;
		}

		/// <summary>Runs the coroutine to its next yield.</summary>
		static void Advance(Coroutine c)
		{
			while (c.m_Stack.Count > 0)
			{
				IEnumerator top = c.m_Stack.Peek();
				if (!top.MoveNext()) { c.m_Stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.m_Stack.Push((IEnumerator)y); continue; }
				c.m_Waiting = y;
				c.m_ResumeFrame = Time.frameCount;
				if (y is WaitForSeconds) c.m_ResumeAt = Time.time + ((WaitForSeconds)y).m_Seconds;
				return;
			}
			c.m_Done = true;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var all = new List<GameObject>();
			Collect(source, all);
			foreach (GameObject g in all)
			{
				var copy = new GameObject(g.name) { tag = g.tag, layer = g.layer };
				copy.m_ActiveSelf = false;
				map[g] = copy;
				map[g.transform] = copy.transform;
				foreach (Component c in g.m_Components)
				{
					if (c is Transform) continue;
					Component cc = Create(c.GetType());
					cc.m_GameObject = copy;
					copy.m_Components.Add(cc);
					map[c] = cc;
				}
			}
			foreach (GameObject g in all)
			{
				var copy = (GameObject)map[g];
				if (g != source) copy.transform.m_Parent = (Transform)map[g.transform.m_Parent];
				foreach (Transform child in g.transform.m_Children) copy.transform.m_Children.Add((Transform)map[child]);
				foreach (Component c in g.m_Components) CopyFields(c, (Component)map[c], map);
			}
			var root = (GameObject)map[source];
			root.name = source.name + "(Clone)";
			root.transform.m_LocalPosition = position ?? (source.m_IsAsset ? source.transform.m_LocalPosition : source.transform.position);
			root.transform.m_LocalRotation = rotation ?? (source.m_IsAsset ? source.transform.m_LocalRotation : source.transform.rotation);
			foreach (GameObject g in all) ((GameObject)map[g]).m_ActiveSelf = g.m_ActiveSelf;
			foreach (GameObject g in all) { var copy = (GameObject)map[g]; if (copy.activeInHierarchy) Activate(copy); }
			return (Object)map[original];
		}

		/// <summary>Copies what the engine serializes: every field of the engine's own parts, and the public or [SerializeField] fields of scripts.</summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			bool engine = IsEngine(from.GetType());
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					// Readonly fields are copied too, though the engine's serializer skips them.
					if (!engine && !IsEngine(t) && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static bool IsEngine(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine"); }

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			if (value is Object) return map.TryGetValue(value, out mapped) ? mapped : value;
			if (value is Array)
			{
				var a = (Array)((Array)value).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (value is IList && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(value.GetType());
				foreach (object o in (IList)value) l.Add(Remap(o, map));
				return l;
			}
			// Any other object is shared by the clone and the original, such as an instance of a
			// [Serializable] class or a Dictionary. The engine gives the clone its own copy of a
			// serializable class and does not copy a Dictionary field at all.
			return value;
		}
	}
}
