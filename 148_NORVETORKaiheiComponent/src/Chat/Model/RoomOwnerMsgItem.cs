namespace NORVETOR.KaiheiComponent.Chat.Model
{
    /// <summary>
    /// Room owner's chat message. Strings start empty rather than null, so bindings never see null
    /// unless one is assigned.
    /// </summary>
    public class RoomOwnerMsgItem
    {
        /// <summary>
        /// 房主UID
        /// </summary>
        public long lUid { get; set; }

        /// <summary>
        /// 房主昵称
        /// </summary>
        public string sNick { get; set; } = "";

        /// <summary>
        /// 消息
        /// </summary>
        public string sMessage { get; set; } = "";

        /// <summary>
        /// 房主头像
        /// </summary>
        public string sAvatarUri { get; set; } = "";
    }
}
