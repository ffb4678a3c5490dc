// Stand-in for the Chartboost ad plug-in (namespace Chartboost). It is not the plug-in: no ad is
// fetched; what would be shown is printed and kept, and the host (or a test) closes a shown
// interstitial with CBManager.DismissInterstitial.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		// What was asked of the service, in order: "init", "interstitial <location>", "more apps".
		public static readonly List<string> Calls = new List<string>();

		public static bool Initialized { get; private set; }

		static CBBinding()
		{
			Host.Resetting += Reset;
		}

		// The location of the interstitial on screen, or null.
		public static string ShownInterstitial { get; internal set; }

		public static void init()
		{
			Initialized = true;
			Record("init");
		}

		public static void showInterstitial(string location)
		{
			ShownInterstitial = location ?? "";
			Record("interstitial " + location);
		}

		public static void showMoreApps()
		{
			Record("more apps");
		}

		// Back to the start; listeners of the dismiss event are dropped too.
		public static void Reset()
		{
			Initialized = false;
			ShownInterstitial = null;
			Calls.Clear();
			CBManager.RemoveListeners();
		}

		static void Record(string call)
		{
			Calls.Add(call);
			Debug.Log("Chartboost: " + call);
		}
	}

	public static class CBManager
	{
		public static event Action<string> didDismissInterstitialEvent;

		internal static void RemoveListeners()
		{
			didDismissInterstitialEvent = null;
		}

		// The player closes the interstitial on screen. Answers false when none is shown.
		public static bool DismissInterstitial()
		{
			string location = CBBinding.ShownInterstitial;
			if (location == null)
				return false;
			CBBinding.ShownInterstitial = null;
			Debug.Log("Chartboost: interstitial " + location + " dismissed");
			if (didDismissInterstitialEvent != null)
				didDismissInterstitialEvent(location);
			return true;
		}
	}
}
