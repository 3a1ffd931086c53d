/*
 * Progress callbacks for sending a gift: processing, success, failure with a message, user denial,
 * or an exception.
 */
using System;

namespace SynoTec.MiniProgram.Api.Util
{
    internal interface ISendGiftNotify
    {
        void OnProcessing();
        void OnSendGiftSuccess();
        void OnSendGiftFailed(String sMsg);
        void OnUserDenied();
        void OnException(Exception exception);
    }
}
