/// <summary>
/// The answer a rate pop-up hands back as its event data. The values match the native dialogs'
/// answers (YES = 0, NO = 1), which the proxies forward unchanged.
/// </summary>
public enum PopupRespond
{
	RATED = 0,
	DECLINED = 1
}
