// Stand-in for HOTween's Tweener: one running tween of the stand-in engine (see HOTween.cs).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public class Tweener
	{
		public readonly object target;
		public readonly float duration;
		readonly TweenParms parms;
		readonly List<Channel> channels = new List<Channel>();
		float elapsed;
		bool started;
		internal bool killed;

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			this.parms = parms;
		}

		internal bool TargetGone()
		{
			UnityEngine.Object o = target as UnityEngine.Object;
			return target == null || (!ReferenceEquals(o, null) && o == null);
		}

		// Moves the tween on; answers true once it has reached its end values.
		internal bool Step(float deltaTime)
		{
			elapsed += deltaTime;
			if (elapsed < parms.delay)
				return false;
			if (!started)
			{
				started = true;
				foreach (KeyValuePair<string, object> p in parms.props)
				{
					Channel c = Channel.Find(target, p.Key, p.Value);
					if (c != null)
						channels.Add(c);
				}
			}
			float t = duration <= 0 ? 1 : (elapsed - parms.delay) / duration;
			if (t >= 1)
			{
				foreach (Channel c in channels)
					c.SetEnd();
				return true;
			}
			float e = Ease.Apply(parms.easeType, t);
			foreach (Channel c in channels)
				c.Set(e);
			return false;
		}

		internal void Complete()
		{
			if (parms.onComplete != null)
				parms.onComplete();
			if (parms.onCompleteWParms != null)
				parms.onCompleteWParms(new TweenEvent(parms.onCompleteParms));
		}

		// One property of the target on its way from its start value to its end value.
		class Channel
		{
			Func<object> get;
			Action<object> set;
			object from;
			object to;

			public static Channel Find(object target, string name, object endVal)
			{
				Channel c = new Channel();
				Type memberType = null;
				for (Type type = target.GetType(); type != null && memberType == null; type = type.BaseType)
				{
					const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
					PropertyInfo prop = type.GetProperty(name, flags);
					if (prop != null && prop.CanRead && prop.CanWrite)
					{
						memberType = prop.PropertyType;
						c.get = () => prop.GetValue(target, null);
						c.set = v => prop.SetValue(target, v, null);
						break;
					}
					FieldInfo field = type.GetField(name, flags);
					if (field != null)
					{
						memberType = field.FieldType;
						c.get = () => field.GetValue(target);
						c.set = v => field.SetValue(target, v);
					}
				}
				if (memberType == null)
				{
					Debug.LogWarning("HOTween: " + target.GetType().Name + " has no property " + name);
					return null;
				}
				// This stub tweens only float, Vector3 and Color members and logs a warning and
				// skips any other type, unlike HOTween, whose plug-ins also tween types such as
				// int, Vector2, Quaternion and Rect.
				if (memberType == typeof(float))
					c.to = Convert.ToSingle(endVal);
				else if (memberType == typeof(Vector3) || memberType == typeof(Color))
					c.to = endVal;
				else
				{
					Debug.LogWarning("HOTween: cannot tween " + name + " of type " + memberType.Name);
					return null;
				}
				c.from = c.get();
				return c;
			}

			public void SetEnd()
			{
				set(to);
			}

			public void Set(float e)
			{
				if (to is float)
				{
					float a = (float)from, b = (float)to;
					set(a + (b - a) * e);
				}
				else if (to is Vector3)
				{
					Vector3 a = (Vector3)from, b = (Vector3)to;
					set(new Vector3(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.z + (b.z - a.z) * e));
				}
				else
				{
					Color a = (Color)from, b = (Color)to;
					set(new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e));
				}
			}
		}
	}
}
