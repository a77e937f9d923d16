// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only what the game's scripts call. The frames that drive them are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (Dead(a) || Dead(b)) { return Dead(a) && Dead(b); }
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Takes effect at the end of the frame, or t seconds later.
		public static void Destroy(Object obj, float t = 0f) { if (!Dead(obj)) { Host.Destroy(obj, t); } }

		/// <summary>
		/// Only a GameObject can be copied here, and anything else throws as if it were null. Unity
		/// also clones a component along with its object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject;
			if (Dead(go)) { throw new ArgumentException("The Object you want to instantiate is null."); }
			GameObject clone = go.Clone(null);
			clone.name = go.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.AwakeTree(clone);
			return clone;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Host.Live().SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		internal bool isAsset;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			Attach(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value) { Host.AwakeTree(this); }
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// The type is looked up by its class name, whatever its namespace.
		public Component AddComponent(string typeName)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.First(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
			return AddComponent(type);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Host.AwakeTree(this);
			return c;
		}

		void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				Host.Send(b, methodName, value);
			}
		}

		/// <summary>
		/// Without a slash, Unity searches every active object by name. This stub matches only root
		/// objects, so a child's bare name gives null.
		/// </summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
			foreach (GameObject root in Host.Live().Where(g => g.transform.parent == null && g.name == parts[0]))
			{
				Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy) { return t.gameObject; }
			}
			return null;
		}

		// Copies this object, its components and its children; the copy is in the scene.
		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.active = active;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip(1))
			{
				Component cc = (Component)c.Copy();
				cc.OnCopied();
				copy.Attach(cc);
			}
			foreach (Transform child in transform.children.ToList())
			{
				child.gameObject.Clone(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal virtual void OnCopied() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field here: unlike Unity's property, setting it calls no OnEnable or
		/// OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override void OnCopied() { awoken = false; started = false; }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			return Host.StartCoroutine(this, (IEnumerator)Host.Send(this, methodName, null), methodName);
		}

		public void StopCoroutine(string methodName) { Host.StopCoroutine(this, methodName); }

		public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time); }
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string methodName;
		internal float waitUntil;
		internal bool stopped;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world pose.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null) { parentTransform.children.Remove(this); }
			parentTransform = value;
			if (value != null) { value.children.Add(this); }
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 s = parentTransform.lossyScale;
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Finds by "a/b" path among the children, inactive ones included.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part && !c.destroyed);
				if (t == null) { return null; }
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }
	}
}
