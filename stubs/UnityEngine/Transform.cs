// Stand-in for Unity's engine: Transform (position and scale down the tree, no rotation), Renderer, Collider, Camera.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Vector3 lp;
		Vector3 ls = Vector3.one;
		internal Transform parentRaw;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Only stored: position, TransformPoint and InverseTransformPoint use offset and scale
		/// alone, where Unity also applies rotation.
		/// </summary>
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localPosition { get => lp; set => lp = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 lossyScale => ReferenceEquals(parentRaw, null) ? ls : Vector3.Scale(parentRaw.lossyScale, ls);
		public Vector3 position
		{
			get => ReferenceEquals(parentRaw, null) ? lp : parentRaw.TransformPoint(lp);
			set => lp = ReferenceEquals(parentRaw, null) ? value : parentRaw.InverseTransformPoint(value);
		}
		public Vector3 TransformPoint(Vector3 p) => position + Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p) => Div(p - position, lossyScale);
		static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

		public Transform parent { get => parentRaw; set => SetParent(value, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == null) p = null;
			if (ReferenceEquals(p, parentRaw)) return;
			if (!ReferenceEquals(p, null) && p.IsChildOf(this)) { Debug.LogError("Can't make " + name + " a child of its own descendant " + p.name); return; }
			Vector3 wp = position, ws = lossyScale;
			bool wasActive = go.activeInHierarchy;
			parentRaw?.children.Remove(this);
			parentRaw = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				ls = p == null ? ws : Div(ws, p.lossyScale);
				position = wp;
			}
			if (wasActive != go.activeInHierarchy) Host.RefreshTree(go);
		}
		internal void AttachRaw(Transform p) { parentRaw = p; p.children.Add(this); }
		public bool IsChildOf(Transform p) { for (var t = this; !ReferenceEquals(t, null); t = t.parentRaw) if (ReferenceEquals(t, p)) return true; return false; }

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string name) => Find(name);
		public Transform Find(string name)
		{
			Transform cur = this;
			foreach (var part in name.Split('/'))
			{
				Transform next = null;
				foreach (var c in cur.children) if (c.go.name == part) { next = c; break; }
				if (next == null) return null;
				cur = next;
			}
			return cur;
		}
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		// Size of the drawn box before scale; stand-ins (e.g. text meshes) may set it.
		public Vector3 boundsSize = Vector3.one;
		public Bounds bounds
		{
			get
			{
				var s = Vector3.Scale(transform.lossyScale, boundsSize);
				return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		// Size of the hit box before scale.
		public Vector3 size = Vector3.one;
		public Bounds bounds
		{
			get
			{
				var s = Vector3.Scale(transform.lossyScale, size);
				return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public class Camera : Behaviour
	{
		// The camera tagged "MainCamera" (the host puts one in each scene, or one kept with DontDestroyOnLoad); else any active camera.
		public static Camera main
		{
			get
			{
				// Falling back to an untagged camera is this stub's own behaviour; Unity's
				// Camera.main gives null when no enabled camera is tagged MainCamera.
				Camera any = null;
				foreach (var g in Host.SceneObjects())
				{
					if (!g.activeInHierarchy) continue;
					var c = g.GetComponent<Camera>();
					if (c == null || !c.enabled) continue;
					if (g.tag == "MainCamera") return c;
					if (any == null) any = c;
				}
				return any;
			}
		}
		/// <summary>
		/// Returns the point unchanged, where Unity maps screen pixels to world space through the
		/// camera's projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) => p;
	}
}
