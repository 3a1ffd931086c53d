/*
 * PK invite actions: 0 sends an invitation, 1 cancels it.
 */
namespace ZENTERIX
{
    public enum EInvitePKType
    {
        E_INVITE_PK = 0, //发起邀请
        E_CANCEL_INVITE_PK = 1 //取消邀请
    };
}
