/*
 * Event kinds 0 to 2; COMM is 0, the default.
 */
namespace ZENTERIX {
    public enum ItemEventType {
        ITEMEVENT_TYPE_COMM = 0,
        ITEMEVENT_TYPE_GIFTGUESS = 1,
        ITEMEVENT_TYPE_MULTIVOIVE = 2
    }
}
