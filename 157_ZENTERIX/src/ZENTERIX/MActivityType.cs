/*
 * Activity placements 1 to 6, starting with HOME and ROOM; no member has value 0.
 */
namespace ZENTERIX {
    public enum MActivityType {
        MActivityType_HOME = 1,
        MActivityType_ROOM = 2,
        MACTIVITYType_NOBLE = 3,
        MACTIVITYType_LIVELIST = 4,
        MACTIVITYType_YULEREC = 5,
        MACTIVITYType_NEARBY = 6
    }
}
