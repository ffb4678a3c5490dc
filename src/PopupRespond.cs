/// <summary>
/// The answer a rate pop-up hands back as its event data, which the proxies forward unchanged: the
/// native pop-ups answer YES = RATED, NO = DECLINED.
/// </summary>
public enum PopupRespond
{
	RATED = 0,
	DECLINED = 1
}
