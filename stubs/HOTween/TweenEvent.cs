// Stand-in for HOTween's TweenEvent and TweenDelegate: what an OnComplete callback receives.
namespace Holoville.HOTween
{
	public class TweenEvent
	{
		readonly Tweener _tween;
		readonly object[] _parms;

		public TweenEvent(Tweener tween, object[] parms)
		{
			_tween = tween;
			_parms = parms;
		}

		public Tweener tween
		{
			get { return _tween; }
		}

		public object[] parms
		{
			get { return _parms; }
		}
	}

	public static class TweenDelegate
	{
		public delegate void TweenCallback();
		public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
	}
}
