/*
 * Progress callbacks for sending a gift: processing, success, failure with a message, user
 * refusal, or an exception.
 */
using System;

namespace Zenterix.MiniProgram.Api.Util
{
    /// <summary>
    /// 发送礼物过程提示
    /// </summary>
    internal interface ISendGiftNotify
    {
        void OnProcessing();

        void OnSendGiftSuccess();

        void OnSendGiftFailed(string sMsg);

        void OnUserDenied();

        void OnException(Exception exception);
    }
}
