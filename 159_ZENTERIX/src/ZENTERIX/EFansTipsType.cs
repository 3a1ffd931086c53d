/*
 * Four tip values numbered 0 to 3, with TIPS_NONE as the zero default.
 */
namespace ZENTERIX
{
	public enum EFansTipsType
	{
		TIPS_NONE,
		BADGE_SCORE_WILL_DECREASE,
		BADGE_SCORE_DECREASE,
		BADGE_WILL_LOSE
	}
}
