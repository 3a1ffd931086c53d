/*
 * Filter for gift packets. A zero minimum or empty text skips that test, and a packet passes only
 * when every test that is set holds.
 */
using ZENTERIX;

namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Property
{
    class PropertyRule
    {
        public string sendNick { get; set; } = "";
        public string itemName { get; set; } = "";

        public int minSendItemCount { get; set; }
        public int minSendItemComboHits { get; set; }

        public bool IsRuleMatched(SendItemSubBroadcastPacket pack)
        {
            // The minimums are inclusive: minSendItemCount 10 passes a count of 10 and rejects 9.
            if (minSendItemCount > 0 && pack.iItemCount < minSendItemCount) { return false; }
            if (minSendItemComboHits > 0 && pack.iItemGroup < minSendItemComboHits) { return false; }
            if (!string.IsNullOrEmpty(sendNick) && !pack.sSenderNick.Contains(sendNick)) { return false; }
            if (!string.IsNullOrEmpty(itemName) && !pack.sPropsName.Contains(itemName)) { return false; }
            return true;
        }
    }
}
