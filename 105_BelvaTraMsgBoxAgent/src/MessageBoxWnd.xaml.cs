/*
 * Code-behind for the classic modal message box, whose content comes from the MessageBoxVM
 * singleton set as its DataContext. A caller shows it with ShowWnd or ShowWndByHandle, which block
 * in ShowDialog. The OK, Cancel and Close buttons record a boolean through SetResult and close the
 * window, and the blocked call then returns that value. The user can drag the window by pressing
 * the left mouse button on it.
 */
using BelvaTra.MsgBox;
using BelvaTra.MsgBoxAgent.ViewModel;
using BelvaTra.Tools;
using BelvaTra.UI.Wnd;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Timer = System.Timers.Timer;

namespace BelvaTra.MsgBoxAgent
{
    /// <summary>
    /// MessageBoxWnd.xaml 的交互逻辑
    /// </summary>
    public partial class MessageBoxWnd : Window
    {
        private Timer checkTimer;

        /// <summary>
        /// Stays false unless a button sets it, so closing the window any other way reports false.
        /// </summary>
        private bool bRet { get; set; }

        public MessageBoxWnd()
        {
            InitializeComponent();
            DataContext = MessageBoxVM.Instance;
            UseLayoutRounding = true;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, not on the UI thread.
            checkTimer = new Timer();
            checkTimer.Elapsed += this.Countdown_Elapsed;
            checkTimer.Interval = 1000;
        }
        private void Countdown_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }
        private void SetResult(bool bOk)
        {
            try
            {
                // While the checkbox is visible, the result is its checked state rather than the
                // button pressed: ticking it and then clicking Cancel returns true.
                if (MessageBoxVM.Instance.bCheckboxVisible == false)
                {
                    bRet = bOk;
                }
                else
                {
                    bRet = NoMoreCheckBox.IsChecked.GetValueOrDefault();
                }
                this.Close();
            }
            catch (Exception err)
            {
            }
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetResult(true);
            }
            catch (Exception err)
            {
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetResult(false);
            }
            catch (Exception err)
            {
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetResult(false);
            }
            catch (Exception err)
            {
            }
        }
        public bool ShowWnd(MsgBoxOption option)
        {
            try
            {
                if (null == option)
                {
                    return false;
                }
                // Setting Owner keeps the dialog above the caller's window, falling back to the
                // top window from FXService when the option names none.
                Owner = option.ParentWnd != null ? option.ParentWnd : FXService.Instance.GetTopWnd();
                this.ShowDialog();
            }
            catch (Exception err)
            {
            }
            return bRet;
        }

        public bool ShowWndByHandle(MsgBoxOption option, nint hwndOwner)
        {
            try
            {
                if (null == option)
                {
                    return false;
                }
                bool bChangeFocus = false;
                // A native window handle becomes the owner through WindowInteropHelper, and
                // IsWindow rejects a zero or stale handle so the top WPF window is used instead.
                if (hwndOwner != IntPtr.Zero && WinApi.IsWindow(hwndOwner))
                {
                    bChangeFocus = true;
                    WindowInteropHelper windowInteropHelper = new WindowInteropHelper(this);
                    windowInteropHelper.Owner = hwndOwner;
                }
                else
                {
                    Window curWnd = FXService.Instance.GetTopWnd();
                    Owner = curWnd;
                }
                this.ShowDialog();
                // Checks the handle again because the owner may have been destroyed while the
                // dialog was open.
                if (bChangeFocus && hwndOwner != IntPtr.Zero && WinApi.IsWindow(hwndOwner))
                {
                    WinApi.BringWindowToTop(hwndOwner);
                }
            }
            catch (Exception err)
            {
            }
            return bRet;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down, hence the state check.
                if (e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception err)
            {
            }
        }
    }
}
