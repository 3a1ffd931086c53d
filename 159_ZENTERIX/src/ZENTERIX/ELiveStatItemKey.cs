/*
 * ALL is 0, and every other key is a single bit from 1 up to 64.
 */
namespace ZENTERIX
{
	public enum ELiveStatItemKey
	{
		ALL = 0,
		DURATION = 1,
		PEAK_VIEWER = 2,
		GIFT = 4,
		NEW_FANS = 8,
		LIVE_SHARE = 16,
		VIDEO_SHARE = 32,
		INFLUENCE_VALUE = 64
	}
}
