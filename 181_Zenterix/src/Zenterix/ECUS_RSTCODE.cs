/*
 * Only ECUS_FAILED is given a value (-1), so CONTINUE is 0, STOP is 1 and KEEP is 2.
 */
namespace ZENTERIX {
    public enum ECUS_RSTCODE
    {
        ECUS_FAILED = -1,
        ECUS_CONTINUE,
        ECUS_STOP,
        ECUS_KEEP
    }
}
