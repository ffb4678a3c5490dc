// Stand-in for the iOS/Android native plug-in's event system (EventHandlerFunction,
// DataEventHandlerFunction, CEvent, EventDispatcher). This part works as the plug-in's does:
// listeners are kept per event name and called in the order they were added.
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void EventHandlerFunction();
public delegate void DataEventHandlerFunction(CEvent e);

public class CEvent
{
	readonly object _data;
	readonly EventDispatcher _dispatcher;

	public CEvent(object data, EventDispatcher dispatcher)
	{
		_data = data;
		_dispatcher = dispatcher;
	}

	public object data
	{
		get { return _data; }
	}

	public EventDispatcher dispatcher
	{
		get { return _dispatcher; }
	}
}

public class EventDispatcher : MonoBehaviour
{
	// Per event name, its listeners (either delegate kind). A listener added twice is kept once.
	[NonSerialized]
	Dictionary<string, List<Delegate>> listeners;

	public void addEventListener(string eventName, EventHandlerFunction handler)
	{
		Add(eventName, handler);
	}

	public void addEventListener(string eventName, DataEventHandlerFunction handler)
	{
		Add(eventName, handler);
	}

	public void removeEventListener(string eventName, DataEventHandlerFunction handler)
	{
		Remove(eventName, handler);
	}

	public void dispatch(string eventName)
	{
		dispatch(eventName, null);
	}

	// Calls the listeners of that moment; one removed or added meanwhile does not change this call.
	public void dispatch(string eventName, object data)
	{
		List<Delegate> list;
		if (listeners == null || !listeners.TryGetValue(eventName, out list) || list.Count == 0)
			return;
		CEvent e = new CEvent(data, this);
		foreach (Delegate d in list.ToArray())
		{
			EventHandlerFunction plain = d as EventHandlerFunction;
			if (plain != null)
				plain();
			else
				((DataEventHandlerFunction)d)(e);
		}
	}

	void Add(string eventName, Delegate handler)
	{
		if (handler == null)
			return;
		if (listeners == null)
			listeners = new Dictionary<string, List<Delegate>>();
		List<Delegate> list;
		if (!listeners.TryGetValue(eventName, out list))
			listeners[eventName] = list = new List<Delegate>();
		if (!list.Contains(handler))
			list.Add(handler);
	}

	void Remove(string eventName, Delegate handler)
	{
		List<Delegate> list;
		if (listeners != null && listeners.TryGetValue(eventName, out list))
			list.Remove(handler);
	}
}
