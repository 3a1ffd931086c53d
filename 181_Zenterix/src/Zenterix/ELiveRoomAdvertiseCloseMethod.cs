/*
 * Four ad close methods numbered 0 to 3; close by countdown is 0 and therefore the default.
 */
namespace ZENTERIX {
    public enum ELiveRoomAdvertiseCloseMethod
    {
        eAdsCloseByCountDown = 0,
        eAdsCloseByClick = 1,
        eAdsCloseDisabled = 2,
        eAdsCloseByCountDownClickable=3
    }
}
