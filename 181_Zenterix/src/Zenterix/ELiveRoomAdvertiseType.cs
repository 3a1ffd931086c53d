/*
 * Ad kinds with gaps: image is 1, blank is 5 and program is 6; 0 has no name.
 */
namespace ZENTERIX {
    public enum ELiveRoomAdvertiseType
    {
        eAdsTypeImage = 1,
        eAdsTypeBlank = 5,
        eAdsTypeProgram = 6
    }
}
