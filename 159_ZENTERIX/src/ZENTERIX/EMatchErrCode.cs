/*
 * EMatchErr is -1 and EMatchOK is 0; the remaining codes run from 1 to 10, ending with
 * EMatchBuyBeanOverLimitErr.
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
		EMatchBuyBeanOverLimitErr
	}
}
