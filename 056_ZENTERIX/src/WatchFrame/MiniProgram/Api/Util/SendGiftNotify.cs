/*
 * Folds every gift notification into one callback that takes a success flag and a message. Only
 * OnSendGiftSuccess passes true, with an empty message, and every call is ignored while Act is
 * null.
 */
using System;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    internal class SendGiftNotify : ISendGiftNotify
    {
        public Action<bool,string> Act
        {
            get;
            set;
        }

        public void OnProcessing()
        {
            if (Act != null) Act(false, "送礼操作进行中！");
        }

        public void OnSendGiftSuccess()
        {
            if (Act != null) Act(true, "");
        }

        public void OnSendGiftFailed(string sMsg)
        {
            if (Act != null) Act(false, sMsg);
        }

        public void OnUserDenied()
        {
            if (Act != null) Act(false, "用户拒绝送礼");
        }

        public void OnException(Exception exception)
        {
            // The exception's full string form, including its stack trace, is embedded in the
            // message.
            if (Act != null) Act(false, string.Format("送礼异常！ exception=>{0}", exception));
        }

    }
}
