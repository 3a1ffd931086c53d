/*
 * Ad display orientation: any is 0, landscape is 1 and portrait is 2.
 */
namespace ZENTERIX {
    public enum ELiveRoomAdvertiseDisplayOrientation
    {
        eAdsWhenAny = 0,
        eAdsWhenLandscape = 1,
        eAdsWhenPortrait = 2
    }
}
