// Test helper: starts the game as the start program does (example's scene builders) in a fresh
// engine, with the game's static state back at its first values, and feeds it the start's commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class GameRun
{
	// The game's static fields as they are before anything runs (singletons, wallets, flags).
	static readonly List<KeyValuePair<FieldInfo, object>> initial = Snapshot();

	static List<KeyValuePair<FieldInfo, object>> Snapshot()
	{
		var fields = new List<KeyValuePair<FieldInfo, object>>();
		foreach (Type t in typeof(GameSettings).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters) continue;
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) fields.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
		}
		return fields;
	}

	static object Copy(object value) => value is Array a ? a.Clone() : value;

	// A first start (PlayerPrefs in memory, empty) unless knobs say otherwise; runs the first frames.
	public static void Start(Knobs knobs = null)
	{
		Host.Reset();
		foreach (var f in initial) f.Key.SetValue(null, Copy(f.Value));
		Scenes.Start(knobs ?? new Knobs { PrefsFile = null });
		Host.RunSeconds(1);
	}

	// Runs the start program's commands, one a line, and checks that no script threw.
	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Commands.Execute(c);
		Assert.Empty(Host.Exceptions);
	}

	// Runs commands as Do does and answers what the game printed meanwhile.
	public static string Output(params string[] commands)
	{
		var old = Console.Out;
		var w = new StringWriter();
		Console.SetOut(w);
		try { Do(commands); }
		finally { Console.SetOut(old); }
		return w.ToString();
	}
}
