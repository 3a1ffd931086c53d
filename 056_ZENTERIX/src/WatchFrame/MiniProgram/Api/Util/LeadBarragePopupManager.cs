/*
 * Popup manager that asks the user to confirm speaking for a mini program. If the user agrees, it
 * shows a pointer window near the main window's send-barrage control. The creation routine is
 * plugged into the base class through ActCreatePopupWindow, and a five-second span is passed to
 * the base constructor.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CMD.CmdLive;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.Layout;
using Zenterix.WatchFrame.MiniProgram.UI;
using Zenterix.WatchFrame.MiniProgram.Util;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    class LeadBarragePopupManager : PopupWindowManager
    {
        public LeadBarragePopupManager()
            : base(TimeSpan.FromSeconds(5))
        {
            ActCreatePopupWindow = CreateLeadSendBarragePopupWin;
        }

        private static void CreateLeadSendBarragePopupWin(ApiProperty apiProperty, Action<SynchronizedWindow> action, IErrorHandler errorHandler)
        {
            try
            {

               var confirm = new AlertPopupWin
                {
                    Owner = apiProperty.HostWindow,
                    Title = "确认发言",
                    MessageText = $"{apiProperty.ExtMain.extName}小程序项让您进行发言",
                    ConfirmText = "同意",
                    CancelText = "再想想"
                };

               // ShowDialog blocks until the dialog closes. A null or false result means declined,
               // which is reported through OnSuccess and creates no second window.
               var result = confirm.ShowDialog();
               if (result == null || !result.Value)
               {
                   errorHandler.OnSuccess();
                   return;
               }

                // The target control is not known yet; ActGetTarget fetches it asynchronously. The
                // offset of 0 across and -60 down means 60 units up, since WPF y grows downward.
                var win = new LeadSendBarragePopupWin
                {
                    Owner = Application.Current.MainWindow,
                    SyncTargetWindow = Application.Current.MainWindow,
                    LeadSendBarrageDescribe = "点这里进行发言",
                    ActGetTarget = GetSendBarrageVisual,
                    ActGetTargetOffset = targetVisual => new Point(0, -60)
                };
                
                action?.Invoke(win);
            }
            catch (Exception e)
            {
                errorHandler?.OnException("创建显示窗口失败!", e);
            }
        }

        /// <summary>
        /// Posts GetSendBarrageControl. When the reply arrives, a null control is reported through
        /// actError with a fixed message; otherwise the control is passed to actSuccess.
        /// </summary>
        private static void GetSendBarrageVisual(Action<Visual> actSuccess, Action<string> actError)
        {
            CommImpl.Impl.PostMessage(new GetSendBarrageControl { act = sendBarrage =>
            {
                if (sendBarrage == null)
                {
                    actError?.Invoke("获取发言控件失败!");
                    return;
                }

                actSuccess?.Invoke(sendBarrage);
            }});
        }
    }
}
