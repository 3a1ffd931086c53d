/*
 * Limit error codes numbered consecutively from 10009 to 10016; they do not overlap the ErrorCode
 * values, which stay within -902 to 938.
 */
namespace ZENTERIX {
    public enum EnumLimitErrorCode {
        kErrBuyBetLimitAmount = 10009,
        kErrBuyBetLimitCount = 10010,
        kErrBetLimitAmount = 10011,
        kErrBetLimitTotalAmount = 10012,
        kErrBetLimitCount = 10013,
        kErrPresenterLimitCount = 10014,
        kErrPresenterEndOverduration = 10015,
        kErrOrderId = 10016
    }
}
