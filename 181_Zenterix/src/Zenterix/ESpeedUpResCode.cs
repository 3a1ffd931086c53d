/*
 * Speed-up result codes: fail is -1, success is 0 and retry is 1.
 */
namespace ZENTERIX {
    public enum ESpeedUpResCode
    {
        SRC_FAIL = -1,
        SRC_SUCCESS = 0,
        SRC_RETRY = 1
    }
}
