/*
 * Display data for one gift line, built by ChatVM.MakeupProp from a gift notice and a prop image
 * URL.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.Chat.Model
{
    /// <summary>
    /// 道具发送成功
    /// </summary>
    public class PropSentItem
    {
        public long lRoomOwnerUid { get; set; }
        public long lSenderUid { get; set; }
        public string sSenderNick { get; set; }
        public long lRecipientUid { get; set; }
        public string sRecipientNick { get; set; }
        public int iItemType { get; set; }
        public string sPropUrl { get; set; }
        public int iItemCount { get; set; }
        public string sItemCount { get; set; }
        public int iItemGroup { get; set; }
        public string sItemGroup { get; set; }
        public bool bIsSentSpecify { get; set; }

        /// <summary>
        /// DateTime ticks of the last update; a combo entry is shown once this is over 3 seconds
        /// old.
        /// </summary>
        public long lTicks { get; set; }
    }
}
