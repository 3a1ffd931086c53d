/*
 * Builds, on demand, a command that cancels a pending mic-seat application when the user is logged
 * in. It then posts a log entry with the device guid and a click report event to the message bus.
 * Any exception is logged and written to the console instead of being thrown.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using CenterInfo = MsgBus.CenterInfo;
using CommonImplement = Zenterix.MessageBus.CommImpl;
using NetImplement = Zenterix.MessageBus.NetImpl;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : GalaSoft.MvvmLight.ViewModelBase
    {





        /// <summary>
        /// 取消申请麦位旗标
        /// </summary>
        public RelayCommand CancelApplyMeetingSeatCmd
        {
            get
            {
                // The command is created on first read and kept in the backing field, so later
                // reads return the same instance.
                return _CancelApplyMeetingSeatCmd
                    ?? (_CancelApplyMeetingSeatCmd = new RelayCommand(() =>
                    {
                        try
                        {
                            // When not logged in, the command returns silently and posts nothing.
                            if (!CenterInfo.Instance().bLogined)
                                return;
                            _cancelApplyMeetingSeat();

                            // The log and report are sent only if the cancel call returned without
                            // throwing.
                            CommonImplement.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("取消上麦操作，sGuid={0}", sDeviceGuid), false));
                            CommonImplement.Impl.PostMessage(new ReportEvent()
                            {
                                sEventKey = "click/jiaoyou/pc/onmai/cancel"
                            });
                        }
                        catch (System.Exception e)
                        {
                            CommonImplement.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    }));
            }
        }















    }
}
