// Stand-in for TouchScript's TapGesture. It is not the plug-in: the host calls SimulatePress then
// SimulateLift in place of a finger; the game reads Input.mousePosition itself.
namespace TouchScript.Gestures
{
	public class TapGesture : Gesture
	{
		// The finger goes down: Began.
		public bool SimulatePress()
		{
			if (!Touchable())
				return false;
			SetState(GestureState.Began, true);
			return true;
		}

		// The finger comes up: Ended, then the gesture is quietly ready again.
		public void SimulateLift()
		{
			if (State != GestureState.Began || this == null)
				return;
			SetState(GestureState.Ended, true);
			SetState(GestureState.Possible, false);
		}
	}
}
