/*
 * Game PK invite actions: invite is 0 and cancel-invite is 1.
 */
namespace ZENTERIX
{
    public enum EInviteGamePKType
    {
        E_INVITE_GAME_PK = 0,
        E_CANCEL_INVITE_GAME_PK = 1,
    }
}
