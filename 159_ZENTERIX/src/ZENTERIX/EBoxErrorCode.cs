/*
 * Box result codes where success is 0 and the errors run consecutively from 501 to 506.
 */
namespace ZENTERIX
{
	public enum EBoxErrorCode
	{
		ERR_BOX_SUCCESS = 0,
		ERR_BOX_NOT_FINISH = 501,
		ERR_BOX_WAIGUA,
		ERR_BOX_RECHARGE_FAIL,
		ERR_BOX_PHONE_BIND,
		ERR_BOX_CFG_NOT_EXIST,
		ERR_BOX_DRAW_FAIL
	}
}
