/*
 * Shows short toast messages for a mini program, limits how often they appear, and has each text
 * reviewed by a servant first. TryShowToast rejects empty text, and calls made before the minimum
 * interval since the last accepted toast, each with its own error code. Otherwise the text is sent
 * for review. Only a reply that decodes, has result 0 and has ret 1 leads to the toast being shown
 * on the UI thread. A timer started with each toast closes the current window after the display
 * timeout, and the window reference is replaced on every show.
 */
using System;
using System.Timers;
using System.Windows;

using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.MiniProgram.Api.ClientApi.Parameters;
using Zenterix.WatchFrame.MiniProgram.Layout;
using Zenterix.WatchFrame.MiniProgram.UI;
using Zenterix.WatchFrame.MiniProgram.Util;
using Wup;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    /// <summary>
    /// Toast显示管理: 控制Toast显示频率及校验
    /// </summary>
    internal class ToastDisplayManager
    {
        private long _lastToastShowTime;
        private readonly TimeSpan _toastShowInterval;
        private ToastPopupWin _toastPopupWin;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a pool thread, which is why the handler marshals
        /// to the UI thread before touching the window.
        /// </summary>
        private readonly Timer _toastShowTimeoutTimer;

        public ToastDisplayManager(TimeSpan toastShowTimeout, TimeSpan toastShowIntervalSpan)
        {
            // The timeout becomes the timer's interval in milliseconds; for example, 3 s gives
            // 3000.
            _toastShowTimeoutTimer = new Timer(toastShowTimeout.TotalMilliseconds);
            _toastShowTimeoutTimer.Elapsed += OnHandleToastShowTimeoutTimeout;
            _toastShowInterval = toastShowIntervalSpan;
        }

        private void OnHandleToastShowTimeoutTimeout(object sender, ElapsedEventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(
                ()=>
                    {
                        // Stopping first makes the timer fire once per toast, and it closes
                        // whichever window is current when it fires.
                        _toastShowTimeoutTimer.Stop();
                        _toastPopupWin.Close();
                    }
                );
        }

        /// <summary>
        /// The last show time starts at 0, so the first toast always passes. With a 5 s interval, a
        /// toast accepted at time T blocks every request until T plus 5 s.
        /// </summary>
        private bool IsTimeIntervalReached()
        {
            var timeDuration = new TimeSpan(DateTime.Now.Ticks - _lastToastShowTime);
            return timeDuration.TotalSeconds >= _toastShowInterval.TotalSeconds;
        }

        public void TryShowToast(ZENTERIX.ExtMain extMain, ToastMessage toastMessage, IErrorHandler errorHandler)
        {
            if (string.IsNullOrEmpty(toastMessage.msg))
            {
                if (errorHandler != null) errorHandler.OnErrorEx(9009, "msg不能为空");
                return;
            }

            // The gap is measured from when the previous text passed review, not from when it was
            // requested, so requests still awaiting review do not block each other.
            if (!IsTimeIntervalReached())
            {
                if (errorHandler != null) errorHandler.OnErrorEx(9008, "Toast还没准备好！");
                return;
            }

            VerifyAndShowToast(extMain, toastMessage.msg, errorHandler);
        }

        private void VerifyAndShowToast(ZENTERIX.ExtMain extMain, string toastMessage, IErrorHandler errorHandler)
        {
            // The review request identifies the user, extension, app and room, and carries the
            // toast text as content.
            var textReportSdkFormExtReq = new ZENTERIX.TextReportSDKFormExtReq()
                {
                    tId = global::MsgBus.CenterInfo.Instance().UserId(false),
                    extUuid = extMain.extUuid,
                    appId = extMain.authorAppId,
                    pid = global::MsgBus.CenterInfo.Instance().lRoomPid,
                    content = toastMessage
                };

            var request = new MessageBus.CmdNet.TafReq
                    {
                        Pack = WupHelper.MakeupPacket(textReportSdkFormExtReq, "extInspectionUI", "textReportSDKFormExt"),
                    };

            request.act += packet=> OnVerifyByOrder(packet, errorHandler, toastMessage);
            MessageBus.NetImpl.Impl.NetRequest(request);
        }

        private void OnVerifyByOrder(Wup.UniPacket packet, IErrorHandler errorHandler, string toastMessage)
        {
            var textReportSdkFormExtResp = WupHelper.PacketToResp<ZENTERIX.TextReportSDKFormExtResp>(packet);

            // The response must decode, carry a response block with result 0 and have ret exactly
            // 1. Anything else reports an error, and no toast is shown.
            if (textReportSdkFormExtResp==null  ||
                textReportSdkFormExtResp.response == null ||
                textReportSdkFormExtResp.response.res != 0 ||
                textReportSdkFormExtResp.ret!=1)
            {
                if (errorHandler != null) errorHandler.OnError("无效Response数据！");
                return;
            }

            // The timestamp is taken here, before the window is shown, so a later failure in the
            // UI code still starts the interval.
            _lastToastShowTime = DateTime.Now.Ticks;
            DispatcherHelper.CheckBeginInvokeOnUI(
                ()=>
                    {
                        try
                        {
                            // An earlier toast is closed before its stored window reference is
                            // replaced, and the timeout closes the latest one.
                            if (_toastPopupWin != null) _toastPopupWin.Close();
                            _toastPopupWin = new ToastPopupWin()
                                {
                                    Owner = Application.Current.MainWindow,
                                    SyncTargetWindow = Application.Current.MainWindow,
                                    ActGetTarget = (success, error) =>
                                        {
                                            if (success != null) success(Application.Current.MainWindow);
                                        },
                                    ActGetTargetOffset = visual => new Point(0, 0),
                                    Toast = toastMessage
                                };
                            _toastPopupWin.Show();
                            // The timer starts after Show, and errorHandler hears OnSuccess only
                            // when the window was created and shown.
                            _toastShowTimeoutTimer.Start();
                            if (errorHandler != null) errorHandler.OnSuccess();
                        }
                        catch (Exception ex)
                        {
                            if (errorHandler != null) errorHandler.OnException("显示Toast失败！", ex);
                        }
                    }
                );
        }
    }
}
