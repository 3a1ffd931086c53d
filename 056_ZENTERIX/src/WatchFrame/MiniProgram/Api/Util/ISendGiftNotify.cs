/*
 * Progress and outcome callbacks for sending a gift: processing, success, failure message, user
 * denial or exception.
 */
using System;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
  internal interface ISendGiftNotify
  {
    void OnProcessing();

    void OnSendGiftSuccess();

    void OnSendGiftFailed(string sMsg);

    void OnUserDenied();

    void OnException(Exception exception);
  }
}
