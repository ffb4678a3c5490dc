// Stand-in for TouchScript's GestureStateChangeEventArgs (namespace TouchScript.Events).
using System;
using TouchScript.Gestures;

namespace TouchScript.Events
{
	public class GestureStateChangeEventArgs : EventArgs
	{
		public GestureStateChangeEventArgs(Gesture.GestureState state, Gesture.GestureState previousState)
		{
			State = state;
			PreviousState = previousState;
		}

		public Gesture.GestureState State { get; private set; }
		public Gesture.GestureState PreviousState { get; private set; }
	}
}
