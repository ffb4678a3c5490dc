// Stand-in for TouchScript's Gesture (namespace TouchScript.Gestures). It is not the plug-in: it
// only holds a state and raises StateChanged when the state moves.
using System;
using TouchScript.Events;
using UnityEngine;

namespace TouchScript.Gestures
{
	public class Gesture : MonoBehaviour
	{
		public enum GestureState
		{
			Possible,
			Began,
			Ended
		}

		GestureState state = GestureState.Possible;

		public event EventHandler<GestureStateChangeEventArgs> StateChanged;

		public GestureState State
		{
			get { return state; }
		}

		protected void SetState(GestureState value, bool notify)
		{
			state = value;
			if (notify && StateChanged != null)
				StateChanged(this, new GestureStateChangeEventArgs(value));
		}

		// Whether touches can reach the gesture now (not destroyed, enabled, on an active object).
		protected bool Touchable()
		{
			return this != null && enabled && gameObject.activeInHierarchy;
		}
	}
}
