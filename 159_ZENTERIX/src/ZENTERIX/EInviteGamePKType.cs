/*
 * E_INVITE_GAME_PK is 0 and E_CANCEL_INVITE_GAME_PK is 1; these are the only two values.
 */
namespace ZENTERIX
{
	public enum EInviteGamePKType
	{
		E_INVITE_GAME_PK,
		E_CANCEL_INVITE_GAME_PK
	}
}
