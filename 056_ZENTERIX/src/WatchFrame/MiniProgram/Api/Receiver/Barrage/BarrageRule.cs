/*
 * Filter that is deserialized along with a barrage receiver. Each criterion left at its default (0
 * or empty) is skipped, and a notice passes only when all the criteria that are set hold.
 */
using ZENTERIX;
using Zenterix.WatchFrame.MiniProgram.Api.Util;

namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Barrage
{
    class BarrageRule
    {
        public string sendNick { get; set; } = "";
        public string content { get; set; } = "";

        public int nobleLevel { get; set; }
        public int fansLevel { get; set; }

        public bool IsRuleMatched(MessageNotice notice)
        {
            // A notice whose level differs from the set level is rejected. Only the set level passes.
            if (nobleLevel > 0 && notice.tUserInfo.tNobleLevelInfo.iNobleLevel != nobleLevel) { return false; }
            // This is an exact match too: with fansLevel 5, a notice whose decoration yields level
            // 4 or 6 is rejected.
            if (fansLevel > 0 && fansLevel != MessageNoticeUtil.GetFansLevelFromDecoration(notice)) { return false; }
            // The substring test is case-sensitive: sendNick "ab" passes the nickname "xaby" but
            // not "XAB".
            if (!string.IsNullOrEmpty(sendNick) && !notice.tUserInfo.sNickName.Contains(sendNick)) { return false; }
            if (!string.IsNullOrEmpty(content) && !notice.sContent.Contains(content)) { return false; }
            return true;
        }
    }
}
