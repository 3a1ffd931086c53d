/*
 * Two pay-type codes, 1 and 2, with no member for 0.
 */
namespace ZENTERIX {
    public enum EVideoPayType {
        E_VIDEO_PAY_TYPE_UFC = 1,
        E_VDEIO_PAY_TYPE_COLLECTION = 2
    }
}
