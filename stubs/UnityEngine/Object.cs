// Stand-in for the Unity engine's object model and player loop: a plain replacement, not Unity.
// Positions and rotations are world values that a parent does not carry to its children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return (Dead(a) && Dead(b)) || (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here, because a Component fails the cast. Unity
			// instead clones that component's object and returns the copy of the component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			if (!Host.loading && clone.activeSelf) GameObject.Wake(clone);
			return clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// In this stub destruction happens at once, and a Component passed in is ignored.
			// Unity waits until the end of the frame and removes just that component.
			GameObject go = obj as GameObject;
			if (!go) return;
			go.transform.parent = null;
			GameObject.Kill(go);
		}

		public static void Destroy(Object obj, float t) { Host.later.Add(new KeyValuePair<Object, double>(obj, Time.current + t)); }

		/// <summary>
		/// Passing a Component fails the cast here, whereas Unity keeps that component's whole
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

		public static T FindObjectOfType<T>() where T : class
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : class
		{
			return GameObject.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (Host.loading || was == activeInHierarchy) return;
			if (value) Wake(this); else Sleep(this);
		}

		// Awake once and OnEnable on the behaviours of an object that has just become active, and of
		// its active children.
		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) c.Wake();
			foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) Wake(t.gameObject);
		}

		internal static void Sleep(GameObject go)
		{
			foreach (Component c in go.components)
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.enabled) c.Call("OnDisable");
				Host.coroutines.RemoveAll(r => r.owner == c);
			}
			foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) Sleep(t.gameObject);
		}

		internal static void Kill(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			Host.coroutines.RemoveAll(r => r.owner.gameObject == go);
			foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(name) { active = active, tag = tag };
			clone.components.Clear();
			foreach (Component c in components) clone.components.Add(c.CloneTo(clone));
			clone.transform.children = new List<Transform>();
			clone.transform.parent = parent;
			foreach (Transform t in transform.children) t.gameObject.Clone(clone.transform);
			return clone;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : class { return transform.GetComponentsInChildren<T>(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			if (c is Transform) components[0] = c; else components.Add(c);
			if (!Host.loading && activeInHierarchy) c.Wake();
			return c;
		}

		/// <summary>
		/// Only an exact name matches here. Unity's Find also accepts a path of names joined by
		/// slashes.
		/// </summary>
		public static GameObject Find(string name) { return objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		public void SendMessage(string methodName, object value = null)
		{
			bool found = false;
			foreach (MonoBehaviour c in components.OfType<MonoBehaviour>().ToArray())
			{
				foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == methodName))
				{
					ParameterInfo[] p = m.GetParameters();
					if (p.Length > 1) continue;
					found = true;
					Host.Guard(() => m.Invoke(c, p.Length == 0 ? null : new[] { value == null || p[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p[0].ParameterType) }));
					break;
				}
			}
			// This stub writes an ordinary log line for a missing receiver, where Unity reports it
			// as an error.
			if (!found) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		internal Component CloneTo(GameObject go)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			c.awoken = c.started = false;
			return c;
		}

		internal virtual void Wake() { }

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal void Call(string method)
		{
			string key = GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) methods[key] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null) Host.Guard(() => m.Invoke(this, null));
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				if (!Host.loading && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
			}
		}

		internal override void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (enabled) Call("OnEnable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			c.Step();
			if (!c.done) Host.coroutines.Add(c);
			return c;
		}

		public void Invoke(string methodName, float time) { StartCoroutine(InvokeLater(methodName, time)); }

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Call(methodName);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object wait;
		double until;
		int frame;

		internal bool Ready()
		{
			if (wait is Coroutine) return ((Coroutine)wait).done;
			return Host.frame > frame && Time.current + 1e-5 >= until;
		}

		internal void Step()
		{
			bool more = false;
			Host.Guard(() => more = routine.MoveNext());
			if (!more)
			{
				done = true;
				return;
			}
			wait = routine.Current;
			frame = Host.frame;
			until = Time.current + (wait is WaitForSeconds ? ((WaitForSeconds)wait).seconds : 0);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 position;
		Vector3 euler;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localEulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360)); }
		}
		public Quaternion rotation { get { return Quaternion.Euler(euler.x, euler.y, euler.z); } set { localEulerAngles = value.eulerAngles; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localEulerAngles += new Vector3(xAngle, yAngle, zAngle); }

		public void LookAt(Transform target)
		{
			if (!target) return;
			Vector3 d = target.position - position;
			localEulerAngles = new Vector3(-Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return gameObject.components.OfType<T>().Concat(children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	// The host's side, which Unity's player does: the scenes by name, one frame at a time, input axes.
	public static class Host
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool quit;
		internal static bool loading;
		internal static string pending;
		internal static int frame;
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, double>> later = new List<KeyValuePair<Object, double>>();

		// A prefab is an asset, not a live object of the scene.
		public static void Prefab(GameObject go)
		{
			GameObject.objects.Remove(go);
			foreach (Transform t in go.transform.children) Prefab(t.gameObject);
		}

		public static void Step(float seconds)
		{
			frame++;
			if (pending != null) Load();
			Time.deltaTime = seconds * Time.timeScale;
			Time.current += Time.deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in Live()) if (b.started) b.Call("Update");
			foreach (Coroutine c in coroutines.ToArray()) if (!c.done && coroutines.Contains(c) && c.Ready()) c.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (KeyValuePair<Object, double> d in later.Where(d => Time.current + 1e-5 >= d.Value).ToArray())
			{
				later.Remove(d);
				Object.Destroy(d.Key);
			}
			foreach (MonoBehaviour b in Live()) if (b.started) b.Call("LateUpdate");
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Step(0.02f);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return GameObject.objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);
		}

		static void Load()
		{
			foreach (GameObject go in GameObject.objects.ToArray()) if (go.transform.parent == null && !go.kept) Object.Destroy(go);
			int first = GameObject.objects.Count;
			Application.loadedLevelName = scenes.Keys.First(k => k.Equals(pending, StringComparison.OrdinalIgnoreCase));
			loading = true;
			scenes[pending]();
			pending = null;
			loading = false;
			foreach (GameObject go in GameObject.objects.Skip(first).ToArray()) if (go.transform.parent == null && go.activeSelf) GameObject.Wake(go);
		}

		// Like Unity's player, an exception in a script is logged and the game goes on.
		internal static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { Debug.Log((e is TargetInvocationException ? e.InnerException : e).ToString()); }
		}

		public static void Reset()
		{
			foreach (GameObject go in GameObject.objects.ToArray()) Object.Destroy(go);
			coroutines.Clear();
			later.Clear();
			axes.Clear();
			PlayerPrefs.DeleteAll();
			pending = null;
			quit = false;
			Time.timeScale = 1;
		}
	}
}
