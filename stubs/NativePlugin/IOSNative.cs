// Stand-in for the native plug-in's iOS pop-ups (IOSNative, IOSDialog, IOSRateUsPopUp,
// IOSDialogResult). It is not the plug-in: each pop-up goes to the host (Host.ShowDialog), which
// prints it and waits for an answer; the answer is dispatched as "complete" with the button index.
using UnityEngine;

public enum IOSDialogResult
{
	YES = 0,
	NO = 1
}

public static class IOSNative
{
	public static void showMessage(string title, string message)
	{
		Host.ShowDialog(title, message, new string[] { "Ok" }, answer => { });
	}

	// The app link does not open here; the web page does.
	public static void openFacebookAppPage(string appLink, string url)
	{
		Application.OpenURL(url);
	}
}

// Shared by the pop-up stand-ins: an object that lives until the pop-up is answered.
public class NativePopUp : EventDispatcher
{
	internal static T Show<T>(string title, string message, string[] buttons) where T : NativePopUp
	{
		GameObject go = new GameObject(typeof(T).Name);
		Object.DontDestroyOnLoad(go);
		T popUp = go.AddComponent<T>();
		Host.ShowDialog(title, message, buttons, popUp.Answered);
		return popUp;
	}

	protected virtual void Answered(int button)
	{
		dispatch("complete", button);
		Destroy(gameObject);
	}
}

public class IOSDialog : NativePopUp
{
	public static IOSDialog Create(string title, string message)
	{
		return Create(title, message, "Yes", "No");
	}

	public static IOSDialog Create(string title, string message, string yes, string no)
	{
		return Show<IOSDialog>(title, message, new string[] { yes, no });
	}
}

public class IOSRateUsPopUp : NativePopUp
{
	public static IOSRateUsPopUp Create(string title, string message)
	{
		return Show<IOSRateUsPopUp>(title, message, new string[] { "Rate", "No, thanks" });
	}
}
