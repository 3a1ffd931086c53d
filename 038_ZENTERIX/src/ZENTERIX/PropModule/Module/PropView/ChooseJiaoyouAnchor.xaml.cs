/*
 * Shows a popup of recipients while the pointer is over a grid, and adds a clicked recipient to
 * the shared SendPropVm selection. Entering the grid opens the popup and restarts a 300 ms timer.
 * Each tick asks DesPropPopupManager.GetHoverJiaoYou and closes the popup only once it returns
 * true. The grid and popup enter/leave handlers feed that manager the hover flags it keeps.
 * Exceptions in the handlers that use try/catch are logged and swallowed, so a failure never
 * escapes into the UI event loop.
 */
#region using

using VelreNex.DraroRia;
using Zenterix.PropModule.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

#endregion using

namespace Zenterix.PropModule.Module.PropView
{
    /// <summary>
    /// Interaction logic for ChooseJiaoyouAnchor.xaml
    /// </summary>
    public partial class ChooseJiaoyouAnchor : UserControl
    {
        private DispatcherTimer _stayTimer;

        public ChooseJiaoyouAnchor()
        {
            // The DataContext is assigned before InitializeComponent, so the XAML bindings resolve
            // against the shared view model from their first evaluation.
            DataContext = SendPropVm.Instance;
            _stayTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(300)
            };
            _stayTimer.Tick += StayTimer_Tick;
            InitializeComponent();
        }

        private void StayTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer keeps firing every 300 ms until the manager reports true, so the popup
                // can stay open indefinitely while that check is false.
                if(DesPropPopupManager.Instance.GetHoverJiaoYou())
                {
                    _stayTimer.Stop();
                    UserForSendPopup.IsOpen = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void GridUserForSend_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                DesPropPopupManager.Instance.SetIsSendToGridHover(true);
                UserForSendPopup.IsOpen = true;
                // Stop before Start restarts the interval, so the first tick always comes a full
                // 300 ms after the latest mouse enter.
                if (null != _stayTimer)
                {
                    if (_stayTimer.IsEnabled)
                    {
                        _stayTimer.Stop();
                    }
                    _stayTimer.Start();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void GridUserForSend_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving only clears the flag; the popup is closed later by the timer, not here.
            DesPropPopupManager.Instance.SetIsSendToGridHover(false);
        }

        private void UserForSendPopup_MouseEnter(object sender, MouseEventArgs e)
        {
            DesPropPopupManager.Instance.SetIsSendToPopHover(true);
        }

        private void UserForSendPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            DesPropPopupManager.Instance.SetIsSendToPopHover(false);
        }

        private void SendGirtUserItemCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as Button;
                // Only buttons whose Tag holds a MicSeatUserInfo add a user; any other sender or
                // Tag is ignored without logging.
                var userInfo = btn?.Tag as MicSeatUserInfo;
                if (null == userInfo)
                    return;
                SendPropVm.Instance.AddSelectItem(userInfo);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
