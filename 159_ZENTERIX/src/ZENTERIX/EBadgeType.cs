/*
 * Two badge types: E_BADGE_TYPE_PERSONAL is 0 and E_BADGE_TYPE_FAITH is 1.
 */
namespace ZENTERIX
{
	public enum EBadgeType
	{
		E_BADGE_TYPE_PERSONAL,
		E_BADGE_TYPE_FAITH
	}
}
