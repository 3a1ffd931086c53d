/*
 * Result codes: 0 is OK and -1 a system error, with other failures grouped from 1, 100, 20001,
 * 30001 and 40001.
 */
namespace ZENTERIX
{
	public enum CP_ERRORCODE
	{
		CPEC_SYSTEMERR = -1,
		CPEC_OK,
		CPEC_UNKOWN,
		CPEC_MYCLIENT,
		/// <summary>
		/// Explicit 4 leaves 3 unused, because CPEC_MYCLIENT takes 2.
		/// </summary>
		CPEC_NOMEMORY = 4,
		CPEC_PERMISSIONDENIED,
		CPEC_NOCLIENTID,
		CPEC_NOSHARD,
		CPEC_NOENOUGH,
		CPEC_INVALID,
		CPEC_FAILED,
		CPEC_NOTFOUND,
		CPEC_PARAMERROR = 100,
		CPEC_ITEM_EXPIRED,
		CPEC_NOT_ENOUGH,
		CPEC_USEITEM_ERR,
		CPEC_GET_ITEM_ERR,
		CPEC_ITEM_OVERFLOW,
		CPEC_NOTALLSUCC,
		CPEC_REORDER,
		CPEC_ORDERINVALID,
		CPEC_DELITEM_ERR,
		CPEC_TRAN_TIMEOUT,
		CPEC_USE_TYPE_INVALID,
		CPEC_RECHARDFAILED = 20001,
		CPEC_RECHARGEAGAIN = 30001,
		CPEC_USEAGAIN,
		CPEC_USERINBLACKLIST,
		CPEC_FAIL_TOKEN_VERIFY = 30004,
		CPEC_STORAGE_NOT_EXIST = 40001,
		CPEC_STORAGE_NOT_PASSED
	}
}
