// Stand-in for Unity's engine: Object (null semantics, Destroy, Instantiate), Component, Behaviour, MonoBehaviour, ScriptableObject, attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal static int NewId() => ++nextId;
		string _name = "";
		internal bool destroyed;
		internal bool destroyPending;

		public virtual string name { get => _name; set => _name = value ?? ""; }
		public int GetInstanceID() => id;
		public override int GetHashCode() => id;
		public override bool Equals(object other) => (other == null || other is Object) && this == (Object)other;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null), bn = ReferenceEquals(b, null);
			if (an && bn) return true;
			if (bn) return a.destroyed;
			if (an) return b.destroyed;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj) => Host.Destroy(obj);
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (!ReferenceEquals(go, null)) go.dontDestroy = true;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Host.Clone(original, null, null);
		public static Object[] FindObjectsOfType(Type type) => Host.FindObjectsOfType(type);
		public static Object FindObjectOfType(Type type) { var a = Host.FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started, enableCalled;

		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => ReferenceEquals(go, null) ? base.name : go.name; set { if (ReferenceEquals(go, null)) base.name = value; else go.name = value; } }
		public string tag { get => go.tag; set => go.tag = value; }
		public Renderer renderer => go.GetComponent<Renderer>();
		public Collider collider => go.GetComponent<Collider>();
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(string type) => go.GetComponent(type);
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set { if (_enabled == value) return; _enabled = value; if (this is MonoBehaviour mb) Host.Refresh(mb); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);
		public void StopAllCoroutines() => Host.StopRoutines(this);
		public void Invoke(string methodName, float time) => Host.AddInvoke(this, methodName, time);
		public void CancelInvoke(string methodName) => Host.CancelInvokes(this, methodName);
		public static void print(object message) => Debug.Log(message);
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
		public static ScriptableObject CreateInstance(Type type)
		{
			var o = (ScriptableObject)Activator.CreateInstance(type, true);
			Host.ApplyDefaults(o, typeof(ScriptableObject), 0);
			Host.CallByName(o, "Awake");
			Host.CallByName(o, "OnEnable");
			return o;
		}
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Unity's AudioClip has no public constructor, since clips come from assets or
		/// AudioClip.Create; this stub lets one be made directly from a name.
		/// </summary>
		public AudioClip(string name) { this.name = name; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
	[AttributeUsage(AttributeTargets.All)] public sealed class NotRenamedAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public sealed class NotConvertedAttribute : Attribute { }
}
