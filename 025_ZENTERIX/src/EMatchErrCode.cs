/*
 * Match error codes; EMatchErr is -1, so EMatchOK becomes 0 and later codes count up to 10.
 */
namespace ZENTERIX
{
    public enum EMatchErrCode
    {
        EMatchErr = -1,
        EMatchOK,
        EMatchExsit,
        EMatchNotFound,
        EMatchBeanTypeErr,
        EMatchBeanNotEnough,
        EMatchRangeErr,
        EMatchPayFailed,
        EMatchTansClosed,
        EMatchReqParaErr,
        EMatchExpireErr,
        EMatchBuyBeanOverLimitErr, //超过每期单个用户购买子场次上限
    };
}
