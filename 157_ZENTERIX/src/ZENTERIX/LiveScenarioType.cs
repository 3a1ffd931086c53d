/*
 * Scenarios 0 to 4; ECommon_Live is 0, the default.
 */
namespace ZENTERIX {
    public enum LiveScenarioType {
        ECommon_Live = 0,
        EAudio_Only = 1,
        EVideo_Only = 2,
        ELink_Live = 3,
        EYuyin_Live = 4
    }
}
