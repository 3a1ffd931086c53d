/*
 * E_INVITE_PK is 0 and E_CANCEL_INVITE_PK is 1; these are the only two values.
 */
namespace ZENTERIX
{
	public enum EInvitePKType
	{
		E_INVITE_PK,
		E_CANCEL_INVITE_PK
	}
}
