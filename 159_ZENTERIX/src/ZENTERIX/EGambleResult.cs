/*
 * Results numbered 0 to 2; unknown is 0, so an unset value reads as EGambleResultUnknown.
 */
namespace ZENTERIX
{
	public enum EGambleResult
	{
		EGambleResultUnknown,
		EGambleResultWin,
		EGambleResultLose
	}
}
