/*
 * MGE_Err is -1 and MGE_OK is 0, followed by error codes 1 to 8.
 */
namespace ZENTERIX
{
	public enum EMatchGambleErrCode
	{
		MGE_Err = -1,
		MGE_OK,
		MGE_Exsit,
		MGE_NotFound,
		MGE_BeanTypeErr,
		MGE_BeanNotEnough,
		MGE_RangeErr,
		MGE_PayFailed,
		MGE_TansClosed,
		MGE_ReqParaErr
	}
}
