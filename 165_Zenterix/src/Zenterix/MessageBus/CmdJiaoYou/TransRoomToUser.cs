namespace Zenterix.MessageBus.CmdJiaoYou
{
    /// <summary>
    /// 邀请转发给用户
    /// </summary>
    public class TransRoomToUser
    {
        /// <summary>
        /// 用户Uid
        /// </summary>
        public long lUid { get; set; }

        /// <summary>
        /// 用户昵称 通知好友用
        /// </summary>
        public string sNick { get; set; } = "";

        /// <summary>
        /// 是否要弹出邀请 
        /// </summary>
        public bool bIsInvitation { get; set; } = true;
    }
}
