/*
 * Maps a SendItemSubBroadcastPacket to a flat record of sender, item and counts.
 */
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using ZENTERIX;

namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    internal class PropertyMessage
    {
        public string sendNick { get; set; }

        public string senderAvatarUrl { get; set; }

        public string itemName { get; set; }

        public int sendItemCount { get; set; }

        public int sendItemComboHits { get; set; }

        public int itemId { get; set; }

        public static PropertyMessage NewMessageFromPack(SendItemSubBroadcastPacket pack)
        {
            try
            {
                // iSenderIcon goes to senderAvatarUrl, iItemGroup to sendItemComboHits and
                // iItemType to itemId. A null packet throws, and the catch logs it and returns
                // null.
                return new PropertyMessage
                {
                    senderAvatarUrl = pack.iSenderIcon,
                    sendNick = pack.sSenderNick,
                    itemName = pack.sPropsName,
                    sendItemCount = pack.iItemCount,
                    sendItemComboHits = pack.iItemGroup,
                    itemId = pack.iItemType
                };
            }
            catch (System.Exception exp)
            {
                Impl.PostMessage(new TafLog($"Create Property Message Failed! exception=>{exp}", false));
                return null;
            }
        }
    }
}
