/// <summary>
/// The answer a rate pop-up hands back as its event data. The values match the iOS dialog's
/// answers (YES = 0, NO = 1), which its proxy forwards unchanged; the Android proxy maps its
/// pop-up's button indexes (0 rate, 2 no) to them.
/// </summary>
public enum PopupRespond
{
	RATED = 0,
	DECLINED = 1
}
