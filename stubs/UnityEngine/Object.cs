// Stand-in for the Unity engine, not a rebuild: objects, components, transforms and the frame loop,
// only the members that the game's scripts, stubs/ and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		public override string ToString() => name;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

		/// <summary>
		/// Copies every instance field of each component, private ones too, with references into
		/// the copied hierarchy redirected to the clone; Unity copies only serialized fields.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			Dictionary<Object, Object> map = new();
			GameObject clone = Copy(original, map);
			clone.name = original.name + "(Clone)";
			clone.transform.position = original.transform.position;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
			Host.Wake();
			return clone;
		}

		/// <summary>
		/// The rotation is ignored here, while Unity applies it to the clone.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Instantiate(original);
			clone.transform.position = position;
			return clone;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			map[original] = clone;
			map[original.transform] = clone.transform;
			clone.transform.localPosition = original.transform.localPosition;
			foreach (Component c in original.components.Skip(1))
				map[c] = clone.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, map).transform.parentTransform = clone.transform;
			clone.transform.children.AddRange(original.transform.children.Select(c => (Transform)map[c]));
			return clone;
		}

		// What pointed inside the original's hierarchy points at the clone's own objects.
		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(Map(a.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object => FindObjectsOfType(typeof(T), includeInactive).Cast<T>().ToArray();

		public static Object[] FindObjectsOfType(Type type, bool includeInactive = false) =>
			Component.all.Where(c => type.IsInstanceOfType(c) && c.gameObject.inScene && (includeInactive || c.gameObject.activeInHierarchy)).ToArray();

		/// <summary>
		/// Destruction takes effect at once, where Unity destroys after the current Update loop;
		/// destroying a GameObject here marks only that object, so its children stay findable,
		/// unlike Unity, which destroys them too.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				Component.all.Remove(c);
			}
			o.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new();
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		// Set by the start on a prefab's root: it stays out of the scene until instantiated.
		public bool prefab;
		public Transform transform { get; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
		}

		internal bool inScene => !destroyed && !transform.root.gameObject.prefab;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Component.all.Add(c);
			return c;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				Host.Wake();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = (T)Attach(new T());
			Host.Wake();
			return c;
		}

		/// <summary>
		/// Any component that has the method receives it, not only MonoBehaviours as in Unity.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null)
					continue;
				received = true;
				Host.Invoke(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public override string ToString() => name + " (" + (activeInHierarchy ? "active" : "inactive") + ", at " + transform.position + ")";
	}

	public class Component : Object
	{
		internal static List<Component> all = new();
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public override string ToString() => gameObject.name + " (" + GetType().Name + ")";
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new();
		public Vector3 localPosition;

		// World position: the parent's plus the local offset (no rotation or scale).
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent { get => parentTransform; set => SetParent(value); }
		internal Transform root => parentTransform == null ? this : parentTransform.root;

		public void SetParent(Transform p)
		{
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
			position = world;
		}

		/// <summary>
		/// Matches only the exact name of a direct child; Unity's Find also takes a path such as
		/// a/b.
		/// </summary>
		public Transform FindChild(string childName) => children.FirstOrDefault(c => c.gameObject.name == childName);
	}

	/// <summary>
	/// The host's side of the engine: the start runs frames through it.
	/// </summary>
	public static class Host
	{
		internal static bool loading;

		// Awake once per component, in creation order, once its object is active in the scene.
		internal static void Wake()
		{
			if (loading)
				return;
			foreach (Component c in Component.all.ToArray())
				if (!c.awoken && c && c.gameObject.inScene && c.gameObject.activeInHierarchy)
				{
					c.awoken = true;
					Call(c, "Awake");
				}
		}

		// One frame: Start for what has not started, then Update for every running behaviour.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Input.NextFrame();
			Behaviour[] running = Component.all.OfType<Behaviour>().ToArray();
			foreach (Behaviour b in running)
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (Behaviour b in running)
				if (Runs(b) && b.started)
					Call(b, "Update");
		}

		static bool Runs(Behaviour b) => b && b.awoken && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;

		static void Call(Component c, string methodName)
		{
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null)
				Invoke(c, m, null);
		}

		// As in Unity, an exception in a script is logged and the frame goes on.
		internal static void Invoke(Component c, MethodInfo m, object[] args)
		{
			try
			{
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
		}

		internal static void Clear()
		{
			foreach (Component c in Component.all)
				c.destroyed = c.gameObject.destroyed = true;
			Component.all.Clear();
		}
	}
}
