/*
 * Supplies the popup factory for a base popup manager, created with a five-second span, that
 * guides the viewer to the gift button. The factory first asks for consent in a modal alert. On
 * agreement it builds a guide window anchored to the main window and hands it to the base manager
 * through the callback. The window's target is found asynchronously by posting a command that
 * returns the gift button.
 */
using System;
using System.Windows;
using System.Windows.Media;

using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.Layout;
using Zenterix.WatchFrame.MiniProgram.UI;
using Zenterix.WatchFrame.MiniProgram.Util;

namespace Zenterix.WatchFrame.MiniProgram.Api.Util
{
    internal class LeadSendPropertyPopupManager : PopupWindowManager
    {
        public LeadSendPropertyPopupManager()
            : base(TimeSpan.FromSeconds(5))
        {
            ActCreatePopupWindow = CreateLeadSendPropertyPopupWindow;
        }

        private static void CreateLeadSendPropertyPopupWindow(ApiProperty apiProperty,
                                                              Action<SynchronizedWindow> action,
                                                              IErrorHandler errorHandler)
        {
            try
            {
                AlertPopupWin alertPopupWin = new AlertPopupWin
                    {
                        Owner = apiProperty.HostWindow,
                        Title = "确认送礼",
                        MessageText = apiProperty.ExtMain.extName + "小程序项让您进行送礼",
                        ConfirmText = "同意",
                        CancelText = "再想想"
                    };
                // A declined or dismissed alert, where ShowDialog returns false or null, is
                // reported to errorHandler as success, and no guide window is created.
                if (!(alertPopupWin.ShowDialog() ?? false))
                {
                    errorHandler.OnSuccess();
                    return;
                }

                LeadSendPropertyPopupWin leadSendPropertyPopupWin = new LeadSendPropertyPopupWin()
                    {
                        Owner = Application.Current.MainWindow,
                        SyncTargetWindow = Application.Current.MainWindow,
                        LeadSendPropertyDescribe = "点这里给主播送礼",
                        ActGetTarget = GetSendPropertyButtonLocation,
                        ActGetTargetOffset =
                            targetVisual =>
                                {
                                    if (targetVisual is FrameworkElement)
                                    {
                                        return new Point((targetVisual as FrameworkElement).ActualWidth/2, -60);
                                    }

                                    // Visuals that are not framework elements have no width here,
                                    // so the guide falls back to the target's origin.
                                    return new Point(0, 0);
                                }
                    };

                if (action != null) action(leadSendPropertyPopupWin);
            }
            catch (Exception ex)
            {
                // Any exception while building or showing either window goes to errorHandler with
                // a message, and action is not called.
                if (errorHandler != null) errorHandler.OnException("创建窗口失败!", ex);
            }
        }

        /// <summary>
        /// The button arrives through the command's callback. A null result is reported through
        /// actError instead of actSuccess.
        /// </summary>
        private static void GetSendPropertyButtonLocation(Action<Visual> actSuccess, Action<string> actError)
        {
            var cmd = new MessageBus.CMD.CmdLive.GetPropertyControl
                {
                    act = propertyButton =>
                          {
                              if (propertyButton == null)
                              {
                                  if (actError != null) actError("获取显示位置错误!");
                                  return;
                              }

                              if (actSuccess != null) actSuccess(propertyButton);
                          }
                };

            MessageBus.CommImpl.Impl.PostMessage(cmd);
        }
    }
}
