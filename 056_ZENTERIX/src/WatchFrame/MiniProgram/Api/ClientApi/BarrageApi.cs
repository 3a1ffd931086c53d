/*
 * Exposes barrage calls to mini-program script: showing a lead-barrage popup, and registering or
 * removing per-extension receivers whose messages go to a script callback. onBarrageChange builds
 * a receiver, hooks its send event to OnNotifySendBarrage and stores it under the extension's
 * extUuid; offBarrageChange and CleanUp drop stored receivers.
 */
using System;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.Api.Receiver.Barrage;
using Zenterix.WatchFrame.MiniProgram.Api.Receiver.Controller;
using Zenterix.WatchFrame.MiniProgram.Api.Util;
using Zenterix.WatchFrame.MiniProgram.Util;

namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    class BarrageApi: ClientBaseApi
    {
        private readonly LeadBarragePopupManager _popupManager = new LeadBarragePopupManager();
        private readonly BarrageReceiverManager _mBarrageReceivers = new BarrageReceiverManager();

        /// <summary>
        /// Interval handed to each receiver's TimeIntervalController in onBarrageChange.
        /// </summary>
        private readonly TimeSpan _barrageTimeIntervalSpan = TimeSpan.FromMilliseconds(50);

        public void leadBarrage(ApiProperty apiProperty)
        {
            try
            {
                // Only one popup is shown at a time: a second call while it is visible ends with
                // an error instead of opening another.
                if (_popupManager.IsPopupVisible())
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, "正在展示中！");
                    return;
                }
                // The error handler lets failures inside the popup be reported against this same
                // call.
                _popupManager.Popup(apiProperty, new ClientBaseApiErrorHandler(this, apiProperty));
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"引导发言失败! exception=>{e}");
            }
        }

        public void onBarrageChange(ApiProperty apiProperty)
        {
            var mBarrageReceiver = BarrageReceiver.AssembleRule(apiProperty, new TimeIntervalController(_barrageTimeIntervalSpan));
            if (mBarrageReceiver == null)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InvalidParameters, "无效参数");
                return;
            }

            mBarrageReceiver.EventNotifySendBarrage += OnNotifySendBarrage;
            // Receivers are stored by extUuid, and offBarrageChange clears by that same key.
            _mBarrageReceivers.AddReceiver(apiProperty.ExtMain.extUuid, mBarrageReceiver);
            OnExecuteFinish(apiProperty, null);
        }

        public void offBarrageChange(ApiProperty apiProperty)
        {
            _mBarrageReceivers.ClearReceiver(apiProperty.ExtMain.extUuid);
            OnExecuteFinish(apiProperty, null);
        }

        private void OnNotifySendBarrage(BarrageReceiver receiver, BarrageMessage message)
        {
            // Delivers the message to the script function named by the receiver's cbName, using
            // the call that registered it.
            InvokeCallback(receiver.ApiProperty, receiver.cbName, message);
        }

        public override void CleanUp()
        {
            base.CleanUp();
            _mBarrageReceivers.Clear();
        }
    }
}
