// Stand-in for HOTween's TweenEvent and TweenDelegate: what an OnComplete callback receives.
namespace Holoville.HOTween
{
	public class TweenEvent
	{
		readonly object[] _parms;

		public TweenEvent(object[] parms)
		{
			_parms = parms;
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
