// Stand-in for the Unity engine, not Unity itself: objects, components, the script lifecycle,
// invokes, coroutines and messages, with what a host needs to load scenes and step frames. It runs
// the scripts for real but draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: scenes and prefabs it registers, frames it steps.</summary>
	public static class Engine
	{
		public static bool quit;
		internal static bool loading;
		internal static string pendingLoad;
		internal static int loadedLevel = -1;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static List<string> sceneNames = new List<string>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void AddScene(string name, Action build) { sceneNames.Add(name); scenes[name] = build; }
		public static void AddPrefab(string name, Func<GameObject> build) { prefabBuilders[name] = build; }

		/// <summary>Keeps an object and its children out of the scene, as a prefab asset.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			foreach (Transform t in go.transform.children) Prefab(t.gameObject);
			return go;
		}

		/// <summary>Active objects of the loaded scene, in the order they were made.</summary>
		public static IEnumerable<GameObject> Scene { get { return objects.Where(Live).ToList(); } }

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			objects.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear();
			sceneNames.Clear(); scenes.Clear(); prefabBuilders.Clear(); prefabs.Clear();
			pendingLoad = null; loadedLevel = -1; quit = false;
			Time.time = 0; Time.timeScale = 1; Input.Clear();
		}

		public static void Load(string name) { pendingLoad = name; LoadPending(); }

		public static void Step(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = objects.Where(Live).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in live)
				if (!b.started && Running(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in live)
				if (Running(b)) Call(b, "Update");
			// Physics runs after Update here; in Unity the physics step and its collision messages
			// come before Update in each frame.
			Rigidbody.Simulate();
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.time > Time.time) continue;
				if (i.rate < 0) invokes.Remove(i); else i.time += i.rate;
				if (i.target.destroyed) invokes.Remove(i); else Call(i.target, i.method);
			}
			foreach (Coroutine r in routines.ToArray()) r.Resume();
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); Kill(d.Key); }
			if (pendingLoad != null) LoadPending();
			Input.Clear();
		}

		static void LoadPending()
		{
			string name = pendingLoad;
			pendingLoad = null;
			foreach (GameObject go in objects.ToArray())
				if (!Root(go).keep) Kill(go);
			invokes.RemoveAll(i => i.target.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.Log("Scene '" + name + "' couldn't be loaded: it is not registered");
				return;
			}
			loadedLevel = sceneNames.IndexOf(name);
			loading = true;
			try { build(); } finally { loading = false; }
			foreach (GameObject go in objects.ToArray())
				if (Live(go))
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) Enable((MonoBehaviour)c);
		}

		internal static string LevelName { get { return SceneName(loadedLevel); } }
		internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : "#" + index; }

		internal static GameObject LoadPrefab(string name)
		{
			GameObject go;
			Func<GameObject> build;
			if (!prefabs.TryGetValue(name, out go) && prefabBuilders.TryGetValue(name, out build))
			{
				bool was = loading;
				loading = true;
				go = Prefab(build());
				loading = was;
				go.keep = true;
				prefabs[name] = go;
			}
			return go;
		}

		internal static bool Live(GameObject go) { return !go.destroyed && !go.asset && go.activeInHierarchy; }
		static bool Running(MonoBehaviour b) { return b.enabled && b.awoken && !b.destroyed && Live(b.gameObject); }
		static GameObject Root(GameObject go) { return go.transform.parent == null ? go : Root(go.transform.parent.gameObject); }

		/// <summary>Awake once, then OnEnable, for each behaviour of an object that has become active, and its children.</summary>
		internal static void Wake(GameObject go)
		{
			if (loading || !Live(go)) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) Enable((MonoBehaviour)c);
			foreach (Transform t in go.transform.children.ToArray()) Wake(t.gameObject);
		}

		internal static void Enable(MonoBehaviour b)
		{
			if (b.destroyed) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled) Call(b, "OnEnable");
		}

		/// <summary>Calls the method of that name declared lowest in the class chain, private ones too.</summary>
		internal static bool Call(Component c, string name, params object[] args)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return false;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (Exception e) { Debug.Log(e is TargetInvocationException ? e.InnerException : e); }
			return true;
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name);
			return methods[key] = m;
		}

		internal static void Destroy(Object obj, float delay) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			// Destroying an object calls neither OnDisable nor OnDestroy here, unlike Unity, which
			// calls them on the behaviours of the destroyed object.
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if ((object)go == null)
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
			go.transform.SetParent(null);
			objects.Remove(go);
		}

		/// <summary>Copies a hierarchy with its components, pointing references inside it at the copy.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool was = loading;
			loading = true;
			GameObject copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values)
				for (Type t = o.GetType(); o is Component && t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						Object v = f.GetValue(o) as Object;
						Object n;
						if ((object)v != null && map.TryGetValue(v, out n)) f.SetValue(o, n);
					}
			loading = was;
			return copy;
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag };
			go.active = src.active;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.localEulerAngles = src.transform.localEulerAngles;
			go.transform.SetParent(parent);
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component k = (Component)c.Copy();
				MonoBehaviour b = k as MonoBehaviour;
				if (b != null) b.awoken = b.started = false;
				go.components.Add(k);
				map[c] = k;
			}
			foreach (Transform t in src.transform.children) Copy(t.gameObject, go.transform, map);
			return go;
		}
	}

	class Invocation
	{
		public MonoBehaviour target;
		public string method;
		public float time, rate;
	}

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		public static Object Instantiate(Object original)
		{
			GameObject copy = Engine.Clone((GameObject)original);
			Engine.Wake(copy);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(Engine.Live).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, asset, keep;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			// Turning an object off calls no OnDisable here, unlike Unity; turning it on wakes it,
			// as Unity does.
			active = value;
			if (value) Engine.Wake(this);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && !Engine.loading && Engine.Live(this)) Engine.Enable((MonoBehaviour)c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		/// <summary>Calls the named method on every behaviour of this object that has one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					received |= Engine.Call(c, methodName, value);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver");
		}

		public static GameObject Find(string name) { return Engine.objects.Where(Engine.Live).FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Where(Engine.Live).FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(Engine.Live).Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so changing it calls no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Invocation { target = this, method = methodName, time = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == (object)this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add(c);
			c.Next();
			return c;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localEulerAngles;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 p = position; SetParent(value); position = p; }
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		/// <summary>The parent's position plus the local one; rotation and scale are not applied to children.</summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }
		public Quaternion rotation { get { return new Quaternion { euler = eulerAngles }; } set { eulerAngles = value.euler; } }

		public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude == 0) return;
			float pitch = -(float)(Math.Asin(d.y / d.magnitude) * 180 / Math.PI);
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			eulerAngles = new Vector3(pitch, yaw, 0);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine; it waits on scaled time, a frame, or another coroutine.</summary>
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		float wake;
		Coroutine waitingOn;

		internal void Resume()
		{
			if (owner.destroyed || !Engine.Live(owner.gameObject)) { Finish(); return; }
			if ((waitingOn != null && !waitingOn.done) || Time.time < wake) return;
			Next();
		}

		internal void Next()
		{
			try
			{
				if (!routine.MoveNext()) { Finish(); return; }
			}
			catch (Exception e) { Debug.Log(e); Finish(); return; }
			waitingOn = routine.Current as Coroutine;
			WaitForSeconds w = routine.Current as WaitForSeconds;
			wake = w == null ? 0 : Time.time + w.seconds;
		}

		void Finish() { done = true; Engine.routines.Remove(this); }
	}
}
