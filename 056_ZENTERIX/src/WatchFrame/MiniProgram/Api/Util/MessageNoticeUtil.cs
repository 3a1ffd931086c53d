/*
 * Reads a fan badge level from a message notice's decoration prefixes. It finds the decoration
 * entry for one fixed app id, decodes its data as a BadgeInfo struct and returns the level. It
 * returns 0 when there is no entry, when decoding fails, or on any exception.
 */
using ZENTERIX;
using Zenterix.MessageBus;
using Wup;

using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    class MessageNoticeUtil
    {
        public static int GetFansLevelFromDecoration(MessageNotice notice)
        {
            try
            {
                // Find returns only the first matching entry. A null prefix list throws and ends
                // in the catch, which logs and returns 0.
                var decorationInfo = notice.vDecorationPrefix.Find(v => v.iAppId == 10400);
                if (decorationInfo == null)
                {
                    return 0;
                }

                var badgeInfo = new BadgeInfo();
                return WupHelper.ReadJceStruct(badgeInfo, decorationInfo.vData) ? badgeInfo.iBadgeLevel : 0;
            }
            catch (System.Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Get Fans Level From Decoration Failed! decoration=>{0}, exception=>{1}", 
                        notice.vDecorationPrefix, ex), true));
                return 0;
            }
        }
    }
}
