/*
 * Settings menu popup. Its items post settings or about requests through UIDispatcher, open the
 * FAQ page in the default browser, or start an update. Two seconds after loading, it asks MainUP
 * for update info and shows a red dot when an update is flagged. Clicking update hides the dot
 * again.
 */
using CP.Update;
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Wnd;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace DraviTec.TitleBar
{
    /// <summary>
    /// SettingsPopup.xaml 的交互逻辑
    /// </summary>
    public partial class SettingsPopup : Popup
    {
        private DispatcherTimer _checkUpdateTimer;
        
        public SettingsPopup()
        {
            InitializeComponent();
            Loaded += SettingsPopup_Loaded;
        }
        private void SettingsPopup_Loaded(object sender, RoutedEventArgs e)
        {
            // Background priority lets the tick wait behind rendering and input work.
            _checkUpdateTimer = new DispatcherTimer(DispatcherPriority.Background);
            _checkUpdateTimer.Interval = TimeSpan.FromSeconds(2);
            _checkUpdateTimer.Tick += _checkUpdateTime_Tick;
            _checkUpdateTimer.Start();
        }
        /// <summary>
        /// The timer is stopped on its first tick, so each Loaded event leads to exactly one update
        /// check. A later Loaded event creates and starts a new timer.
        /// </summary>
        private void _checkUpdateTime_Tick(object sender, EventArgs e)
        {
            try
            {
                if (_checkUpdateTimer.IsEnabled)
                {
                    _checkUpdateTimer.Stop();
                }
                _initUpdateStatus();
            }
            catch (Exception)
            {
            }
        }
        private void _initUpdateStatus()
        {
            // The red dot is shown through DispatcherHelper because the callback may not run on
            // the UI thread. A false flag leaves the dot unchanged.
            MainUP.Instance.ReqUpdateInfo((bool bRedPoint, string sVersion) =>
            {
                if (bRedPoint)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        RedPointLayout.Visibility = System.Windows.Visibility.Visible;
                    });
                }
            });
        }
        private void OnClickUpdate(object sender, RoutedEventArgs e)
        {
            MainUP.Instance.ShowUpdate();
            // The dot is hidden right away, whatever the update dialog then does.
            RedPointLayout.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void OnClickAbout(object sender, RoutedEventArgs e)
        {
            BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(new CP.MsgMgr.UIWork.SettingsOperationReq()
            {
                Type = CP.MsgMgr.UIWork.SettingsOperateType.About
            });
        }

        private void OnClickPopupMenu(object sender, RoutedEventArgs e)
        {
            // Closes the popup when a menu item is clicked.
            IsOpen = false;
        }

        private void OnClickSettings(object sender, RoutedEventArgs e)
        {
            BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(new CP.MsgMgr.UIWork.SettingsOperationReq()
            {
                Type = CP.MsgMgr.UIWork.SettingsOperateType.Settings
            });
        }

        private void OnClickFAQ(object sender, RoutedEventArgs e)
        {
            // UseShellExecute must be true for Process.Start to open a URL in the default browser
            // on .NET Core and later.
            Process.Start(new ProcessStartInfo("https://support.example/faq.html") { UseShellExecute = true });
        }
    }
}
