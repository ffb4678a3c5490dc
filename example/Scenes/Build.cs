// Small helpers the scene builders use to make objects: a name, a tag, a parent, a local
// position, and the components a script looks up. Art is a blank placeholder: a sprite is a
// tk2dSprite with no picture, a button a sprite with a hit box (Collider) and a tk2dUIItem.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
	public static class Build
	{
		// An object under parent (or a root when parent is null) at a local position.
		public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
		{
			var go = new GameObject(name);
			if (tag != null) go.tag = tag;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		public static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0, string tag = null)
			=> Obj(name, parent == null ? null : parent.transform, x, y, z, tag);

		// A template outside the scene (never awake, never found); Instantiate copies it.
		public static GameObject Prefab(string name, string tag = null)
		{
			var go = Host.Prefab(new GameObject(name));
			if (tag != null) go.tag = tag;
			return go;
		}

		public static T Add<T>(GameObject go, Action<T> init = null) where T : Component
		{
			T c = go.AddComponent<T>();
			init?.Invoke(c);
			return c;
		}

		public static tk2dSprite Sprite(string name, GameObject parent, float x = 0, float y = 0, float z = 0, string tag = null)
			=> Add<tk2dSprite>(Obj(name, parent, x, y, z, tag), s => s.spriteName = name);

		// A sprite whose Renderer is there from the start, with the given visibility.
		public static tk2dSprite Shown(string name, GameObject parent, bool visible, float x = 0, float y = 0, float z = 0)
		{
			var s = Sprite(name, parent, x, y, z);
			Rend(s.gameObject).enabled = visible;
			return s;
		}

		// A text mesh; with a text id, SetTk2dText fills it from the language tables at Start.
		public static tk2dTextMesh Text(string name, GameObject parent, float x = 0, float y = 0, float z = 0, string text = "", string textId = null)
		{
			var go = Obj(name, parent, x, y, z);
			var t = Add<tk2dTextMesh>(go, m => m.text = text);
			Rend(go).boundsSize = new Vector3(Math.Max(1, text.Length) * 30, 40, 1);
			if (textId != null) Add<SetTk2dText>(go, s => s.TextId = textId);
			return t;
		}

		// A touchable item: sprite, hit box of w x h, tk2dUIItem.
		public static tk2dUIItem Button(string name, GameObject parent, float x, float y, float z = -1, float w = 150, float h = 150)
		{
			var s = Sprite(name, parent, x, y, z);
			Add<Collider>(s.gameObject, c => c.size = new Vector3(w, h, 1));
			return Add<tk2dUIItem>(s.gameObject);
		}

		// The object's Renderer (tk2d sprites come with one).
		public static Renderer Rend(GameObject go) => go.GetComponent<Renderer>() ?? go.AddComponent<Renderer>();

		public static SkeletonAnimation Skeleton(string name, GameObject parent, string animation, bool loop = true, float x = 0, float y = 0, float z = 0)
			=> Add<SkeletonAnimation>(Obj(name, parent, x, y, z), a => { a.animationName = animation; a.loop = loop; });

		// Prefabs are made once and kept (they outlive scene loads); made again after Host.Reset.
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static GameObject Cached(string key, Func<GameObject> make)
		{
			if (!prefabs.TryGetValue(key, out var p) || p == null)
				prefabs[key] = p = make();
			return p;
		}

		public static T Cached<T>(string key, Func<T> make) where T : Component
			=> Cached(key, () => make().gameObject).GetComponent<T>();
	}
}
