// Stand-in for TouchScript's GestureStateChangeEventArgs (namespace TouchScript.Events).
using System;
using TouchScript.Gestures;

namespace TouchScript.Events
{
	/// <summary>
	/// Carries only the new state, unlike TouchScript's, which also gives PreviousState.
	/// </summary>
	public class GestureStateChangeEventArgs : EventArgs
	{
		public GestureStateChangeEventArgs(Gesture.GestureState state)
		{
			State = state;
		}

		public Gesture.GestureState State { get; private set; }
	}
}
