/*
 * Two text sizes, where Normal is 0 and so is the default.
 */
namespace ShareGameCenterMsg
{
	public enum GBtnTextStyle
	{
		Normal,
		Big
	}
}
