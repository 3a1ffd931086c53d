namespace NORVETOR.KaiheiComponent.Chat.Model
{
    /// <summary>
    /// Data for one gift send shown in chat. Counts are kept both as numbers and as display
    /// strings, so a change to one is not reflected in the other.
    /// </summary>
    public class PropSentItem
    {
        /// <summary>
        /// 房主ID
        /// </summary>
        public long lRoomOwnerUid { get; set; }

        /// <summary>
        /// 送礼物发送者ID
        /// </summary>
        public long lSenderUid { get; set; }

        /// <summary>
        /// 送礼物发送者户名
        /// </summary>
        public string sSenderNick { get; set; }

        /// <summary>
        /// 礼物接收者ID
        /// </summary>
        public long lRecipientUid { get; set; }

        /// <summary>
        /// 礼物接收者户名
        /// </summary>
        public string sRecipientNick { get; set; }

        /// <summary>
        /// 礼物Id
        /// </summary>
        public int iItemType { get; set; }

        /// <summary>
        /// 礼物资源
        /// </summary>
        public string sPropUrl { get; set; }

        /// <summary>
        /// 礼物数量
        /// </summary>
        public int iItemCount { get; set; }

        /// <summary>
        /// 礼物数量描述
        /// </summary>
        public string sItemCount { get; set; }

        /// <summary>
        /// 礼物组合数量
        /// </summary>
        public int iItemGroup { get; set; }

        /// <summary>
        /// 礼物组合数量描述
        /// </summary>
        public string sItemGroup { get; set; }

        /// <summary>
        /// 是否指定人
        /// </summary>
        public bool bIsSentSpecify { get; set; }

        /// <summary>
        /// 时间Ticks
        /// </summary>
        public long lTicks { get; set; }
    }
}
