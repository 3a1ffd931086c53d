/*
 * Shows a small window that closes itself when a delayed task fires, can be dragged only by its
 * top strip, and closes on either of two buttons. Each button reports a click event tagged with
 * button_name, and the login button also starts a login against the top window. The constructor
 * schedules the auto-close and the Closed handler cancels it, so the timer callback and the window
 * share the bHasClosed flag and the task id.
 */
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Tools;
using BelvaTra.UI;
using Zenterix.Advertise.Helper;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Zenterix.Advertise.WeChatGame.Model;

namespace Zenterix.Advertise.WeChatGame.View
{
    /// <summary>
    /// LoginZenterixAwardWnd.xaml 的交互逻辑
    /// </summary>
    public partial class LoginZenterixAwardWnd : Window
    {
        /// <summary>
        /// Id of the pending auto-close task. It is reset to 0 once the task fires, so the Closed
        /// handler does not try to remove a task that already ran.
        /// </summary>
        private ulong lDelayTaskId = 0;
        internal WXLoginRewardHelper helper = null;
        internal WXAppletAdInfo appInfo = null;
        private bool bHasClosed = false;
        public IntPtr hwndParent = IntPtr.Zero;
        public LoginZenterixAwardWnd()
        {
            InitializeComponent();
            this.Closed += LoginZenterixAwardWnd_Closed;
            // Schedules OnDelayTask through DelayTaskHelp with a delay of 300000. The id is kept
            // so the Closed handler can cancel the task.
            lDelayTaskId = DelayTaskHelp.Instance.AddTask(300000, OnDelayTask);
        }

        private void OnDelayTask(object obj)
        {
            try
            {
                if (bHasClosed)
                {
                    return;
                }
                lDelayTaskId = 0;
                // Close is marshalled to the UI thread. The flag is checked again because the user
                // may close the window before the queued call runs.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (bHasClosed)
                        {
                            return;
                        }
                        this.Close();
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }

        private void LoginZenterixAwardWnd_Closed(object sender, EventArgs e)
        {
            try
            {
                // The flag is set first, so a task already in flight returns without closing the
                // window a second time.
                bHasClosed = true;
                if (lDelayTaskId > 0)
                {
                    DelayTaskHelp.Instance.RemoveTaskId(lDelayTaskId);
                }
            }
            catch
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // Clicks lower than 35 units from the top edge are ignored, so only the title
                // strip starts a drag.
                if (e.GetPosition(this).Y > 35) //只有35的高度可以拖动
                {
                    return;
                }

                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch
            {
            }
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window is closed before login starts. The report below reads appInfo, which
                // the creator must have set; a null helper only skips the report.
                this.Close();
                LoginService.Instance.Login(FXService.Instance.GetTopWnd());

                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("button_name", "login");
                helper?.WelritoEventReport("click/qrcode_login_guide", appInfo.sAdvId, dic);
            }
            catch
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();

                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("button_name", "close");
                helper?.WelritoEventReport("click/qrcode_login_guide", appInfo.sAdvId, dic);
            }
            catch
            {
            }
        }
    }
}
