// Stand-in for 2D Toolkit's tk2dUIItem (a touchable UI item). It is not the plug-in: it only
// raises the press events, and the host calls SimulateClick/SimulateDown/SimulateRelease in place
// of real touches.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnUp;
	public event Action OnClick;
	public event Action<tk2dUIItem> OnDownUIItem;
	public event Action<tk2dUIItem> OnUpUIItem;
	public event Action<tk2dUIItem> OnReleaseUIItem;

	bool pressed;

	// A tap: the finger goes down on the item and is lifted over it.
	// Answers false, and does nothing, when the item cannot be touched (destroyed, disabled, inactive).
	public bool SimulateClick()
	{
		if (!SimulateDown())
			return false;
		SimulateRelease(true);
		return true;
	}

	// The finger goes down on the item and stays there (for a swipe).
	public bool SimulateDown()
	{
		if (!Touchable())
			return false;
		pressed = true;
		if (OnDownUIItem != null) OnDownUIItem(this);
		return true;
	}

	// The finger is lifted. Over the item it counts as up and click; away from it (the end of a
	// swipe) only as release.
	public void SimulateRelease(bool overItem = false)
	{
		if (!pressed)
			return;
		pressed = false;
		if (overItem)
		{
			if (OnUp != null) OnUp();
			if (OnUpUIItem != null) OnUpUIItem(this);
			if (OnClick != null) OnClick();
		}
		if (OnReleaseUIItem != null) OnReleaseUIItem(this);
	}

	bool Touchable()
	{
		return this != null && enabled && gameObject.activeInHierarchy;
	}
}
