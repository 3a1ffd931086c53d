/*
 * Change values from -1 to 2: down, then unchanged at zero, then up, then INFO_BADGE_COUNT_LIMIT.
 */
namespace ZENTERIX
{
	public enum EInfoChangedType
	{
		INFO_DOWN = -1,
		INFO_UNCHANGED,
		INFO_UP,
		INFO_BADGE_COUNT_LIMIT
	}
}
