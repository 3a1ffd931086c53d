/*
 * Replies to a PK invitation: 0 accepts, 1 rejects, and 2 to 8 report why the invite failed, such
 * as a presenter already in PK, offline, or on an unsupported version.
 */
namespace ZENTERIX
{
    public enum EInvitationRspType
    {
        E_INVITATION_ACCPECT_PK = 0, //同意PK
        E_INVITATION_REJECT_PK = 1, //拒绝邀请
        E_INVITATION_PK_ING_ERR = 2, //邀请失败-主播已经开始PK
        E_INVITATION_LIVE_TYPE_ERR = 3, //直播类型不支持邀请
        E_INVITATION_NOT_ONLINE_ERR = 4, //邀请失败-主播未开播，取消PK
        E_INVITATION_LINK_MIC_NOT_SUPPORTED_ERR = 5, //邀请失败-主播版本不支持云匹配
        E_INVITATION_LINKING_MIC_ERR = 6, //邀请失败-主播正在云匹配
        E_INVITATION_VERSION_ERR = 7, //邀请失败-主播没有开播，客户端版本不支持邀请
        E_INVITATION_OTHER_ERR = 8, //其他错误等
    };
}
