/*
 * Shows a short text message in a topmost window that closes itself three seconds later. ShowToast
 * restarts the single shared timer before showing, so a second call while the window is open
 * resets the countdown, and the tick then hides and closes the window.
 */
using Zenterix.Advertise.WeChatGame.Model;
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;

namespace Zenterix.Advertise.WeChatGame.View;

/// 仅仅用于统一在顶层Owner弹窗
/// 目前来说的话直接调用window的区别是主要主动隐藏关闭
/// 但是没有像其他SDK弹窗一样设置模态（模态会导致阻断父窗体消息，因为上层是一个挖孔效果的黑色蒙层window，所以不行）
/// 所以需要主动回调，同时会有一定不确定因素。

/// <summary>
/// ToastWnd.xaml 的交互逻辑
/// </summary>
public partial class ToastWnd : Window
{
    public IntPtr hwndParent = IntPtr.Zero;

    private DispatcherTimer _hideTimer = new DispatcherTimer();

    public ToastWnd()
    {
        InitializeComponent();

        _hideTimer.Tick += OnHideTimerTick;
        _hideTimer.Interval = TimeSpan.FromSeconds(3);
    }

    public void ShowToast(string sToast)
    {
        try
        {
            StopTimer();
            tbText.Text = sToast;
            StartTimer();

            Topmost = true;
            Show();
            // With a parent handle set, the native owner is cleared; otherwise the WPF Owner is
            // cleared, so the toast has no owner in either case.
            if (hwndParent != IntPtr.Zero)
            {
                var oInteropHelper = new WindowInteropHelper(this);
                oInteropHelper.Owner = IntPtr.Zero;
            }
            else
            {
                Owner = null;
            }
        }
        catch (Exception exception)
        {
            WXAppletLog.LogError("[ToastWnd] ShowToast error :" + exception.Message);
        }
    }

    private void StartTimer()
    {
        if (_hideTimer == null)
        {
            return;
        }

        try
        {
            StopTimer();
            _hideTimer.Start();
        }
        catch { }
    }

    private void StopTimer()
    {
        if (_hideTimer == null)
        {
            return;
        }

        try
        {
            if (_hideTimer.IsEnabled)
            {
                _hideTimer.Stop();
            }
        }
        catch { }
    }

    private void OnHideTimerTick(object sender, EventArgs e)
    {
        try
        {
            // Stopping first keeps the timer from ticking again while the window is closing.
            StopTimer();
            Hide();
            Close();
        }
        catch { }
    }
}
