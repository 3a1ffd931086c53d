/*
 * Copies a MessageNotice's sender details and text into a flat barrage record, taking the fans
 * level from MessageNoticeUtil.
 */
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.MiniProgram.Api.Util;
using ZENTERIX;

namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    internal class BarrageMessage
    {
        public string sendNick { get; set; }

        public string senderAvatarUrl { get; set; }

        public int senderGender { get; set; }

        public int nobleLevel { get; set; }

        public int fansLevel { get; set; }

        public string content { get; set; }

        public static BarrageMessage NewMessageFromNotice(MessageNotice notice)
        {
            try
            {
                // If tUserInfo or its tNobleLevelInfo is null, the property reads throw; the catch
                // logs it, and the caller gets null instead of a partial message.
                var senderInfo = notice.tUserInfo;

                return new BarrageMessage
                {
                    sendNick = senderInfo.sNickName,
                    senderAvatarUrl = senderInfo.sAvatarUrl,
                    senderGender = senderInfo.iGender,
                    content = notice.sContent,
                    nobleLevel = senderInfo.tNobleLevelInfo.iNobleLevel,
                    fansLevel = MessageNoticeUtil.GetFansLevelFromDecoration(notice)
                };
            }
            catch (System.Exception exp)
            {
                // Any failure, including one inside GetFansLevelFromDecoration, ends here with
                // null.
                Impl.PostMessage(new TafLog($"Create Barrage Message Failed! exception=>{exp}", true));
                return null;
            }
        }
    }
}
