/*
 * Three video kinds, 0 to 2, with E_EMPTY as the 0 default.
 */
namespace ZENTERIX {
    public enum EVideoType {
        E_EMPTY = 0,
        E_RADIO = 1,
        E_LARGE = 2
    }
}
