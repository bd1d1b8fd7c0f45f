// Stand-in for the Unity engine (objects, components, transforms): a plain imitation so the game's scripts run without Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object x, Object y) { return Dead(x) ? Dead(y) : !Dead(y) && ReferenceEquals(x, y); }
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !Dead(exists); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && Dead(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj)
		{
			if (!Dead(obj)) Engine.destroys.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go) go.transform.root.gameObject.kept = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
			var map = new Dictionary<object, object>();
			GameObject copy = source.Copy(null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Value is Component comp && !(comp is Transform)) Engine.CopyFields(pair.Key, comp, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject go in copy.Tree())
				if (go.activeInHierarchy) foreach (Component comp in go.components.ToArray()) Engine.Awake(comp);
			return (T)map[original];
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;
		internal Dictionary<string, Delegate> messages;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		internal virtual void Tick() { }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour { }
	public class ScriptableObject : Object { }
	public abstract class StateMachineBehaviour : ScriptableObject { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	public abstract class PropertyAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : PropertyAttribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept, prefab;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		GameObject(string name, bool prefab)
		{
			this.name = name;
			this.prefab = prefab;
		}

		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !prefab; } }

		// The host's: adds a component, as Unity's editor does when a scene is built.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			if (c is RectTransform rect)
			{
				rect.CopyFrom(transform);
				rect.SetParentLocal(transform.parent);
				foreach (Transform child in transform.children.ToArray()) child.SetParentLocal(rect);
				transform.SetParentLocal(null);
				components[components.IndexOf(transform)] = rect;
				rect.owner = this;
				transform = rect;
				return c;
			}
			Attach(c);
			if (!prefab) Engine.pending.Add(c);
			return c;
		}

		void Attach(Component c)
		{
			c.owner = this;
			c.name = name;
			components.Add(c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		internal T[] GetComponents<T>()
		{
			return components.Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		internal T GetComponentInChildren<T>()
		{
			foreach (GameObject go in Tree())
			{
				T t = go.GetComponent<T>();
				if (t != null) return t;
			}
			return default(T);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SetActive(bool value) { activeSelf = value; }

		// The host's: takes the object and its children out of the scene, to serve as a prefab.
		public GameObject MakePrefab()
		{
			foreach (GameObject go in Tree())
			{
				go.prefab = true;
				Engine.objects.Remove(go);
				foreach (Component c in go.components) Engine.pending.Remove(c);
			}
			return this;
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject go in child.gameObject.Tree()) yield return go;
		}

		internal GameObject Copy(Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(name, false) { tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			foreach (Component c in components)
			{
				if (c.destroyed) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(cc);
				map[c] = cc;
				if (c is Transform t)
				{
					copy.transform = (Transform)cc;
					copy.transform.CopyFrom(t);
				}
			}
			Engine.objects.Add(copy);
			if (parent != null) copy.transform.SetParentLocal(parent);
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform, map);
			return copy;
		}

		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] path = name.TrimStart('/').Split('/');
			foreach (GameObject go in Engine.objects)
			{
				if (!go.inScene) continue;
				Transform t = go.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == path[i]) { t = t.parent; i--; }
				if (i < 0 && (!rooted || t == null)) return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(go => go.inScene && go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(go => go.inScene && go.tag == tag).ToArray();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		internal void CopyFrom(Transform t)
		{
			localPosition = t.localPosition;
			rotation = t.rotation;
			localScale = t.localScale;
		}

		internal Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Turn(Vector3.up, value) * rotation; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Turn(Vector3.forward, value) * rotation; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				SetParentLocal(value);
				position = world;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }

		public void LookAt(Transform target) { forward = target.position - position; }

		// The shortest turn that takes the current direction "local" (seen in world space) onto "to".
		Quaternion Turn(Vector3 local, Vector3 to)
		{
			Vector3 from = rotation * local;
			double fl = Math.Sqrt(from.sqrMagnitude), tl = Math.Sqrt(to.sqrMagnitude);
			if (fl < 1e-6 || tl < 1e-6) return Quaternion.identity;
			Vector3 f = from / (float)fl, t = to / (float)tl;
			var axis = new Vector3(f.y * t.z - f.z * t.y, f.z * t.x - f.x * t.z, f.x * t.y - f.y * t.x);
			float dot = f.x * t.x + f.y * t.y + f.z * t.z;
			if (axis.sqrMagnitude < 1e-12f)
			{
				if (dot > 0) return Quaternion.identity;
				axis = Math.Abs(f.x) < 0.9f ? new Vector3(0, -f.z, f.y) : new Vector3(-f.y, f.x, 0);
			}
			return Quaternion.AngleAxis(Vector3.Angle(f, t), axis);
		}
	}

	public sealed class RectTransform : Transform { }
}
