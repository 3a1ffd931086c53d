/*
 * Two view modes; E_COMM is 0 and therefore the default, and E_GOD is 1.
 */
namespace ZENTERIX {
    public enum EViewType {
        E_COMM = 0,
        E_GOD = 1
    }
}
