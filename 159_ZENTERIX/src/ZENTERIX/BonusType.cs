/*
 * Bonus kinds 0 to 2, with EBT_MAX at 3, the number of members before it.
 */
namespace ZENTERIX
{
	public enum BonusType
	{
		EBT_NORMAL,
		EBT_THUMP,
		EBT_CRIT,
		EBT_MAX
	}
}
