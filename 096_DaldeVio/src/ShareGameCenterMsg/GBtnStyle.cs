/*
 * Button styles numbered 1 to 3, so a default 0 names no style.
 */
namespace ShareGameCenterMsg
{
	public enum GBtnStyle
	{
		GBtnStyle_BorderBg = 1,
		GBtnStyle_BorderTs = 2,
		GBtnStyle_BorderTsBg = 3
	}
}
