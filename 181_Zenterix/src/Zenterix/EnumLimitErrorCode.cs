/*
 * Limit error codes 10009 to 10016 with no gaps, covering buy-bet and bet limits, presenter limits
 * and the order id.
 */
namespace ZENTERIX
{
    public enum EnumLimitErrorCode
    {
        kErrBuyBetLimitAmount = 10009,
        kErrBuyBetLimitCount = 10010,
        kErrBetLimitAmount = 10011,
        kErrBetLimitTotalAmount = 10012,
        kErrBetLimitCount = 10013,
        kErrPresenterLimitCount = 10014,
        kErrPresenterEndOverduration = 10015,
        kErrOrderId = 10016,
    }
}
