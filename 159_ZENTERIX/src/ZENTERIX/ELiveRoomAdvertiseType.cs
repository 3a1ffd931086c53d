/*
 * Ad types with explicit, non-consecutive values 1, 5 and 6, so zero names no member.
 */
namespace ZENTERIX
{
	public enum ELiveRoomAdvertiseType
	{
		eAdsTypeImage = 1,
		eAdsTypeBlank = 5,
		eAdsTypeProgram = 6
	}
}
