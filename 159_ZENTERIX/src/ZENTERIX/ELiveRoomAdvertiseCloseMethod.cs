/*
 * Four close methods numbered 0 to 3, with eAdsCloseByCountDown as the zero default.
 */
namespace ZENTERIX
{
	public enum ELiveRoomAdvertiseCloseMethod
	{
		eAdsCloseByCountDown,
		eAdsCloseByClick,
		eAdsCloseDisabled,
		eAdsCloseByCountDownClickable
	}
}
