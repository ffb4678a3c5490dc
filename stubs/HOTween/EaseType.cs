// Stand-in for HOTween's EaseType, with the stand-in engine's ease curves (written from the usual
// easing formulas: input and output run from 0 to 1).
using System;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseInBack,
		EaseOutBounce,
		EaseOutElastic
	}

	static class Ease
	{
		public static float Apply(EaseType type, float t)
		{
			switch (type)
			{
				case EaseType.EaseInBack:
				{
					const float s = 1.70158f;
					return t * t * ((s + 1) * t - s);
				}
				case EaseType.EaseOutBounce:
					return Bounce(t);
				case EaseType.EaseOutElastic:
				{
					if (t <= 0 || t >= 1)
						return t <= 0 ? 0 : 1;
					const float period = 0.3f;
					return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - period / 4) * (2 * Math.PI) / period) + 1);
				}
				default:
					return t;
			}
		}

		// Falls to 1 and bounces three times, each bounce smaller.
		static float Bounce(float t)
		{
			const float k = 7.5625f;
			if (t < 1 / 2.75f)
				return k * t * t;
			if (t < 2 / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return k * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return k * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return k * t * t + 0.984375f;
		}
	}
}
