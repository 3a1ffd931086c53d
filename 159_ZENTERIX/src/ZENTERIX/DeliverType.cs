/*
 * Four delivery modes numbered 0 to 3, so a zero-initialised value reads as BC_BY_TOPSID.
 */
namespace ZENTERIX
{
	public enum DeliverType
	{
		BC_BY_TOPSID,
		BC_BY_SUBSID,
		BC_BY_USERGROUP,
		UC_BY_UID
	}
}
