// Stand-in for HOTween (namespace Holoville.HOTween), the tween engine. It is not the plug-in but a
// small tween engine of its own: it moves float, Vector3 and Color fields or properties by name,
// once a frame (UnityEngine.Host.Frame), with delay, ease, OnComplete and Kill.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();

		static HOTween()
		{
			Host.Frame += Update;
			Host.Resetting += () => Kill();
		}

		// The options do not matter here: there is one manager, and tweens on the same property
		// run side by side (no overwrite manager).
		public static void Init(bool permanentInstance, bool renameInstance, bool allowOverwriteManager)
		{
		}

		public static Tweener To(object target, float duration, string propName, object endVal)
		{
			return To(target, duration, new TweenParms().Prop(propName, endVal));
		}

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			Tweener t = new Tweener(target, duration, parms);
			tweens.Add(t);
			return t;
		}

		// Kills every tween; no OnComplete is called.
		public static int Kill()
		{
			int n = tweens.Count;
			foreach (Tweener t in tweens)
				t.killed = true;
			tweens.Clear();
			return n;
		}

		// Kills the tweens of this target (the very object passed to To).
		public static int Kill(object target)
		{
			int n = 0;
			foreach (Tweener t in tweens.ToArray())
			{
				if (ReferenceEquals(t.target, target))
				{
					t.killed = true;
					tweens.Remove(t);
					n++;
				}
			}
			return n;
		}

		static void Update(float deltaTime)
		{
			foreach (Tweener t in tweens.ToArray())
			{
				if (t.killed)
					continue;
				if (t.TargetGone())
				{
					t.killed = true;
					tweens.Remove(t);
					continue;
				}
				bool done;
				try
				{
					done = t.Step(deltaTime);
				}
				catch (System.Exception e)
				{
					// Stopped where it is, and no OnComplete.
					Host.ReportException(e);
					t.killed = true;
					tweens.Remove(t);
					continue;
				}
				if (!done)
					continue;
				t.killed = true;
				tweens.Remove(t);
				try
				{
					t.Complete();
				}
				catch (System.Exception e)
				{
					Host.ReportException(e);
				}
			}
		}
	}
}
