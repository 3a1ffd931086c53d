/*
 * Replies to a game PK invitation: 0 accepts, 1 rejects, 2 to 7 are error kinds, and 8 marks a
 * timeout.
 */
namespace ZENTERIX
{
    public enum EGamePKInvitateRspType
    {
        E_INVITATION_GAMEPK_ACCPECT = 0,
        E_INVITATION_GAMEPK_REJECT = 1,
        E_INVITATION_GAMEPK_ING_ERR = 2,
        E_INVITATION_GAMEPK_OFFLINE_ERR = 3,
        E_INVITATION_GAMEPK_LINK_MIC_NOT_SUPPORTED_ERR = 4,
        E_INVITATION_GAMEPK_LINKING_MIC_ERR = 5,
        E_INVITATION_GAMEPK_VERSION_ERR = 6,
        E_INVITATION_GAMEPK_OTHER_ERR = 7,
        E_INVITATION_GAMEPK_TIMEOUT = 8,
    }
}
