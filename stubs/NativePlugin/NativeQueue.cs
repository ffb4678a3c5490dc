// Part of the native plug-in stand-in: the device answers (store, iCloud) arrive on a later frame,
// as they would from the operating system, so that the game has added its listeners by then.
using System;
using System.Collections.Generic;
using UnityEngine;

static class NativeQueue
{
	static List<Action> pending = new List<Action>();

	static NativeQueue()
	{
		Host.Frame += Run;
		Host.Resetting += () => pending.Clear();
	}

	public static void Later(Action answer)
	{
		pending.Add(answer);
	}

	// Answers queued while these run wait for the next frame.
	static void Run(float deltaTime)
	{
		if (pending.Count == 0)
			return;
		List<Action> now = pending;
		pending = new List<Action>();
		foreach (Action a in now)
		{
			try
			{
				a();
			}
			catch (Exception e)
			{
				Host.ReportException(e);
			}
		}
	}
}
