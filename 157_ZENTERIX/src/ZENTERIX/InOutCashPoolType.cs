/*
 * Direction code: IOCPT_IN is 0, the default, and IOCPT_OUT is 1.
 */
namespace ZENTERIX {
    public enum InOutCashPoolType {
        IOCPT_IN = 0,
        IOCPT_OUT = 1
    }
}
