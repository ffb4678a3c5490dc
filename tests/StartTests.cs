using Example;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartBringsUpTheSettingsAndWritesTheEmptySave()
	{
		// Starts the game with no prefs file and Dutch as the system language; the asserts below
		// check the state Start leaves behind.
		GameRun.Start(new Knobs { PrefsFile = null, Language = SystemLanguage.Dutch });

		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.NotNull(GameSettings.Instance);
		Assert.NotNull(AchievementSettings.Instance);
		Assert.Equal("ios_live", ApiManager.Instance.ActiveProfile);
		// The proxy's type name is the assert message, so a failure shows which proxy stayed
		// inactive.
		Assert.All(ApiManager.Instance.GetComponentsInChildren<ApiProxy>(), p => Assert.True(p.activated, p.GetType().Name));
		Assert.False(GameSettings.Instance.blackOverlay.renderer.enabled);

		Assert.Equal("0|0|1", PlayerPrefs.GetString("Hints"));
		Assert.Equal(1, Hints.amount);
		// The active language is NL, matching the Dutch system language, while the stored Language
		// pref remains "none".
		Assert.Equal("NL", LanguageManager.Instance.getLanguage());
		Assert.Equal("none", PlayerPrefs.GetString("Language"));
		Assert.Empty(Host.Exceptions);
	}
}
