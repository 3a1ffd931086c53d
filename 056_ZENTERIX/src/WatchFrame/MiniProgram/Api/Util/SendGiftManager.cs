/*
 * Lets a mini program send a gift on the viewer's behalf, one request at a time. An auto-reset
 * event, open at the start, serves as a gate, and a call that cannot take it at once reports
 * OnProcessing. Otherwise the UI thread shows a confirmation dialog unless advance is set, posts
 * the send request and reopens the gate. Results come back through the notify interface, the final
 * one from the request's callback.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;

using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CMD.CmdLive;
using Zenterix.WatchFrame.MiniProgram.Layout;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    internal class SendGiftManager
    {
        private readonly AutoResetEvent _sendGiftEvent = new AutoResetEvent(true);

        public void SendGift(Window parentWindow,
                             string extName,
                             ReqPropList.GiftConfig giftConfig,
                             int giftCount,
                             ISendGiftNotify sendGiftNotify,
                             bool advance = false)
        {
            // WaitOne(0) takes the gate without blocking. Because the event is auto-reset, taking
            // it closes the gate for the next caller until Set runs in the finally.
            if (!_sendGiftEvent.WaitOne(0))
            {
                if (sendGiftNotify != null) sendGiftNotify.OnProcessing();
                return;
            }

            DispatcherHelper.CheckBeginInvokeOnUI(
                ()=>
                {
                    try
                    {
                        var sendGiftPopupWin = new SendGiftPopupWin()
                            {
                                Owner = parentWindow,
                                ExtName = extName,
                                GiftName = giftConfig.giftName,
                                GiftCount = giftCount,
                                GiftImage = new BitmapImage(new Uri(giftConfig.giftLogo))
                            };
                        // With advance true, no dialog is shown. Otherwise a false or null result
                        // counts as the user declining, and the return still runs the finally.
                        if (!advance && !((sendGiftPopupWin.ShowDialog()) ?? false))
                        {
                            if (sendGiftNotify != null) sendGiftNotify.OnUserDenied();
                            return;
                        }

                        // The gate reopens right after posting, before this callback reports the
                        // outcome, so a second gift can start while the first is still pending.
                        MessageBus.CommImpl.Impl.PostMessage(new ReqSendProperty
                            {
                                ItemId = giftConfig.giftId,
                                ItemCount = giftCount,
                                Act = (sendGiftSuccess, msg) =>
                                       {
                                           if (sendGiftSuccess)
                                           {
                                               if (sendGiftNotify != null) sendGiftNotify.OnSendGiftSuccess();
                                               return;
                                           }

                                           if (sendGiftNotify != null) sendGiftNotify.OnSendGiftFailed(msg);
                                       }
                            });
                    }
                    catch(Exception ex)
                    {
                        if (sendGiftNotify != null) sendGiftNotify.OnException(ex);
                    }
                    finally {
                        _sendGiftEvent.Set();
                    }
                });
        }
    }
}
