/*
 * Target scopes 0 to 4, with ALL at 0, so an unset target reads as ALL.
 */
namespace ZENTERIX {
    public enum MActivityTargetType {
        MActivityTargetType_ALL = 0,
        MActivityTargetType_GAME = 1,
        MActivityTargetType_SUBCHANNEL = 2,
        MActivityTargetType_PRESENTER = 3,
        MActivityTargetType_TOPCHANNEL = 4
    }
}
