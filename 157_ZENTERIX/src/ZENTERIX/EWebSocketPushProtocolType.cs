/*
 * Low at 0 and Max at 3 sit at either end of the named protocols 1 and 2.
 */
namespace ZENTERIX {
    public enum EWebSocketPushProtocolType {
        EWSPushProtoTypeLow = 0,
        EWSPushProtoTypeYY = 1,
        EWSPushProtoTypeTaf = 2,
        EWSPushProtoTypeMax = 3
    }
}
