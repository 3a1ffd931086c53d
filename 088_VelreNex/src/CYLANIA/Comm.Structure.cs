/*
 * Numeric codes that tag chat-room notices, grouped into ranges by kind of event.
 */
namespace CYLANIA
{
    public enum ECommChatRoomNoticeType
    {
        EJoinChatRoomNotice             = 1, //加入房间消息
        ELeaveChatRoomNotice            = 2, //离开房间消息
        EChatRoomStatusChangeNotice     = 3,  //房间状态改变消息
        EChatRoomDetailNotice           = 4, // 公共房间场次切换消息

        /// <summary>
        /// Values jump from 4 to 1001 here, and the mini-game, private-room and room-moderation
        /// notices each sit in their own block above 1000.
        /// </summary>
        EVirtualInteractiveGameClientCommNotice = 1001,// 小游戏游戏进度通知
        EVirtualInteractiveGameNotice = 1002, //  小游戏游戏通知

        EObroNiaClientCommNotice = 1020, // 私有化房间消息
        EHYAudioChatRoomPublicMessageNotice = 1030,//加入私有化房间消息
        EHYAudioChatRoomBanNotice         = 1031,//房间禁言消息
        EHYAudioChatRoomSendItemNotice    = 1032,//房间送礼消息
    };
}
