// Stand-in for the Unity engine: objects, game objects, components and the scene hierarchy,
// so that the game's scripts run without Unity. It is not Unity; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		public HideFlags hideFlags { get; set; }
		internal bool destroyed;

		// A destroyed object equals null and tests false, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		/// <summary>
		/// The rotation is ignored and only a GameObject original is accepted, unlike Unity, which
		/// applies the rotation and also clones a component.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)Engine.Clone((GameObject)(Object)original, position);
		}

		public static void Destroy(Object obj)
		{
			// Destroying a component does nothing here, unlike Unity, which removes it from its
			// object.
			if (obj is GameObject go) Engine.toDestroy.Add(go);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj is GameObject go) Engine.DestroyNow(go);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GameObject gameObject => this;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			all.Add(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal List<GameObject> Tree()
		{
			var list = new List<GameObject> { this };
			foreach (var child in transform.children.ToList()) list.AddRange(child.gameObject.Tree());
			return list;
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			if (c is Behaviour b && activeInHierarchy) Engine.Wake(b);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return Tree().Where(g => g == this || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value || destroyed) return;
			activeSelf = value;
			if (!value) Engine.Sleep(this);
			else if (activeInHierarchy) Engine.WakeTree(this);
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var b in components.OfType<Behaviour>().Where(b => b.enabledSent).ToList())
				received |= Engine.Send(b, methodName, new object[] { value });
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		// What `look` prints of this component, or null.
		internal virtual string Look() => null;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		// awoken: Awake was sent; enabledSent: OnEnable was sent and OnDisable not yet; started: Start was sent.
		internal bool awoken, enabledSent, started;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (value && gameObject.activeInHierarchy) Engine.Wake(this);
				else if (!value && enabledSent)
				{
					enabledSent = false;
					Engine.Send(this, "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke() => Engine.invokes.RemoveAll(p => ReferenceEquals(p.owner, this));

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(p => ReferenceEquals(p.owner, this) && p.method == methodName);
		}

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public void StopAllCoroutines() => Engine.StopCoroutines(r => ReferenceEquals(r.owner, this));
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition { get; set; }
		/// <summary>
		/// Always world +z, since rotation is not modelled, unlike Unity, where forward follows the
		/// object's rotation.
		/// </summary>
		public Vector3 forward => Vector3.forward;

		public Transform parent
		{
			get => parentTransform;
			set => SetParent(value);
		}

		public void SetParent(Transform p)
		{
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
		}

		public Vector3 position
		{
			// Parent positions are simply added, with no parent rotation or scale applied as Unity
			// does.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
	}
}
