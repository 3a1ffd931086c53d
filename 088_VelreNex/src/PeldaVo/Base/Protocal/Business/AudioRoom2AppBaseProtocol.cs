/*
 * Defines the business-type codes and the mic-link protocol codes for AudioRoom-to-App
 * communication. The protocol codes fall into three numbered ranges: requests start at 1,
 * mic-order notifications start at 1001, and watch-mode notifications start at 11001. Within each
 * range, later members take consecutive values. The alias members at the end reuse the values of
 * the EBASE_ members, so both names convert to the same integer.
 */
namespace PeldaVo.Base.Protocal.Business
{
    /// <summary>
    /// 通讯的业务类型AudioRoom2App
    /// </summary>
    public enum EAudioRoomType
    {
        ETYPE_BASE = 0,//基础业务
        ETYPE_ANCHORROOM = 1, //主播连麦
        ETYPE_CLOUDGAME = 2,//云游戏连麦
    }

    /// <summary>
    /// 连麦业务基本协议
    /// </summary>
    public enum EAudioRoomBaseProtocol
    {
        /// <summary>
        /// Requests run from 1 to 5 by implicit increment, so inserting a member here shifts the
        /// numeric values of every request after it.
        /// </summary>
        EBASE_ApplyMic = 1,             //申请连麦 UID=lClientId  
        EBASE_CancelMic,                //申请后取消连麦   
        EBASE_CloseMic,                 //主播端关闭连麦音频
        EBASE_OpenMic,                  //主播端打开连麦音频
        EBASE_CancelApplyMic,           //申请后再取消连麦

        /// <summary>
        /// The explicit 1001 restarts numbering, so NotifyMicPassed is 1002 and
        /// NotifyAllMicCancelled is 1009.
        /// </summary>
        EBASE_NotifyMicInfoUpdated = 1001,//主播端通知获取新的麦序信息
        EBASE_NotifyMicPassed,          //麦序连麦已通过
        EBASE_NotifyMicRejected,        //麦序连麦被拒绝
        EBASE_NotifyMicClosed,          //麦序连麦被关闭麦序
        EBASE_NotifyMicOpened,          //麦序连麦被打开麦序
        EBASE_NotifyMicBanned,          //麦序连麦已屏蔽
        EBASE_NotifyMicBanDismissed,    //麦序连麦未屏蔽
        EBASE_NotifyMicCancelled,       //麦序被取消连麦权限（通知当直播间模式从互动变为非互动）
        EBASE_NotifyAllMicCancelled,    //所有人麦权被取消（通知直播间模式从非互动变为互动）

        /// <summary>
        /// The watch notifications are 11001 to 11003.
        /// </summary>
        EBASE_NotifyStartWatch = 11001,       //开始进入区域观看模式
        EBASE_NotifyStopWatch,     //取消观看模式
        EBASE_NotifyWatchingState,     //观看模式状态

        // The names the room process's member panel (130) gives them.
        ApplyMic = EBASE_ApplyMic,
        CancelMic = EBASE_CancelMic,
        CloseMic = EBASE_CloseMic,
        OpenMic = EBASE_OpenMic,
        CancelApplyMic = EBASE_CancelApplyMic,
        NotifyMicPassed = EBASE_NotifyMicPassed,
        NotifyMicRejected = EBASE_NotifyMicRejected,
        NotifyMicClosed = EBASE_NotifyMicClosed,
        NotifyMicOpened = EBASE_NotifyMicOpened,
        NotifyMicBanned = EBASE_NotifyMicBanned,
        NotifyMicBanDismissed = EBASE_NotifyMicBanDismissed,
        NotifyMicCancelled = EBASE_NotifyMicCancelled,
        NotifyAllMicCancelled = EBASE_NotifyAllMicCancelled,
        /// <summary>
        /// This alias drops the trailing d of its source name but still equals 1001.
        /// </summary>
        NotifyMicInfoUpdate = EBASE_NotifyMicInfoUpdated,
    }
}
