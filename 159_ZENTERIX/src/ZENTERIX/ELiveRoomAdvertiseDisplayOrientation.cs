/*
 * Three orientation values numbered 0 to 2, with eAdsWhenAny as the zero default.
 */
namespace ZENTERIX
{
	public enum ELiveRoomAdvertiseDisplayOrientation
	{
		eAdsWhenAny,
		eAdsWhenLandscape,
		eAdsWhenPortrait
	}
}
