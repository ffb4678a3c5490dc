// Stand-in for Unity's engine: GameObject (components, activation, tags, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		readonly Transform _transform;
		internal bool activeSelfField = true;
		internal bool dontDestroy;
		bool prefabFlag;
		string _tag = "Untagged";

		public GameObject() : this(null) { }
		public GameObject(string name)
		{
			this.name = name ?? "GameObject";
			_transform = new Transform { go = this };
			components.Add(_transform);
			Host.Register(this);
		}

		public Transform transform => _transform;
		public GameObject gameObject => this;
		public string tag { get => _tag; set => _tag = value ?? "Untagged"; }

		// A prefab is a template outside the scene: never awake, never found. Children of a prefab are prefab too.
		public bool isPrefab
		{
			get { for (var t = _transform; !ReferenceEquals(t, null); t = t.parentRaw) if (t.go.prefabFlag) return true; return false; }
			set => prefabFlag = value;
		}

		public bool activeSelf => activeSelfField;
		public bool activeInHierarchy
		{
			get { for (var t = _transform; !ReferenceEquals(t, null); t = t.parentRaw) if (!t.go.activeSelfField || t.go.destroyed) return false; return true; }
		}

		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			bool was = activeInHierarchy;
			activeSelfField = value;
			if (was != activeInHierarchy) Host.RefreshTree(this);
		}

		public T GetComponent<T>()
		{
			foreach (var c in components) if (c is T t) return t;
			return default;
		}
		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (var c in components) if (Host.TypeMatchesName(c.GetType(), type)) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var l = new List<T>();
			foreach (var c in components) if (c is T t) l.Add(t);
			return l.ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default;
			foreach (var c in components) if (c is T t) return t;
			foreach (var ch in _transform.children)
			{
				T r = ch.go.GetComponentInChildren<T>();
				if (r != null) return r;
			}
			return default;
		}
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var l = new List<T>();
			CollectInChildren(l, includeInactive);
			return l.ToArray();
		}
		void CollectInChildren<T>(List<T> l, bool includeInactive)
		{
			if (includeInactive || activeInHierarchy)
				foreach (var c in components) if (c is T t) l.Add(t);
			foreach (var ch in _transform.children) ch.go.CollectInChildren(l, includeInactive);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (destroyed) throw new MissingReferenceException("AddComponent: " + name + " is destroyed");
			if (type == typeof(Transform) || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: can't add component of type '" + type.Name + "' to " + name);
				return null;
			}
			// RequireComponent is honoured, but DisallowMultipleComponent is not checked, so a
			// second copy is added, unlike Unity, which logs an error and adds nothing.
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.type != typeof(Transform) && GetComponent(rc.type) == null) AddComponent(rc.type);
			var comp = (Component)Activator.CreateInstance(type, true);
			comp.go = this;
			components.Add(comp);
			if (comp is MonoBehaviour mb)
			{
				Host.RegisterBehaviour(mb);
				Host.ApplyDefaults(mb, typeof(MonoBehaviour), 0);
				Host.Refresh(mb);
			}
			return comp;
		}

		public static GameObject Find(string name) => Host.FindByPath(name, false);
		/// <summary>
		/// A tag that is not defined just gives an empty array here, unlike Unity, which throws for
		/// an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var l = new List<GameObject>();
			foreach (var g in Host.SceneObjects()) if (g._tag == tag && g.activeInHierarchy) l.Add(g);
			return l.ToArray();
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}
}
