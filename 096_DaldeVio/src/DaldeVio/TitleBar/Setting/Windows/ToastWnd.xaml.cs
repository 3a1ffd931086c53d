/*
 * Shows a short-lived toast with optional success or failure icons, then closes it after 2.5
 * seconds. ShowToastWindow sets the text and icon, makes this window (and optionally the settings
 * window) topmost, restarts the timer, picks an owner and shows the window without blocking. When
 * the timer fires on a thread-pool thread, the handler stops it and marshals to the UI thread to
 * clear both topmost flags and close.
 */
using System;
using System.Windows;
using DaldeVio.TitleBar.Setting.ViewModel;
using BelvaTra;
using BelvaTra.UI;

using DaldeVio.Helpers;
using BelvaTra.Log;
using System.Timers;

namespace DaldeVio.TitleBar.Setting.Windows;

///<summary>
///ToastWnd.xaml 的交互逻辑
///</summary>
public partial class ToastWnd
{

    /// <summary>
    /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread.
    /// </summary>
    private readonly System.Timers.Timer _closeWndTimer = new();

    public ToastWnd()
    {
        InitializeComponent();
        UseLayoutRounding = true;

        //关闭界面定时器
        _closeWndTimer.Interval = 2500;
        // AutoReset defaults to true, so the Elapsed handler stops the timer itself to make it
        // fire once.
        _closeWndTimer.Elapsed += _closeWndTimer_Elapsed;

    }
    /// <summary>
    /// 关闭界面定时器
    /// </summary>
    private void _closeWndTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        try
        {
            _closeWndTimer.Stop();

            // Window properties and Close must be used on the UI thread, so the work is posted
            // there.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {

                try
                {
                    // This undoes the topmost flag ShowToastWindow sets on the settings window
                    // when bSetWndTop is true.
                    if (SettingViewModel.Instance.settingWnd != null)
                    {
                        SettingViewModel.Instance.settingWnd.Topmost = false;
                    }

                    Topmost = false;

                    Close();
                }
                catch (Exception ex)
                {

                }

            });                           
        }
        catch (Exception ex)
        {

        }
    }

    public void ShowToastWindow(string text, string _result, bool bSetWndTop = true ,bool bIsVideoShow = false)
    {

        try
        {

            // Empty or null text shows nothing and does not start the timer.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            if (bSetWndTop && SettingViewModel.Instance.settingWnd != null)
            {
                SettingViewModel.Instance.settingWnd.Topmost = true;
            }

            this.Topmost = true;

            toastText.Text = text;
            // "0" shows only the failed icon, "1" only the success icon, and any other value (null
            // included) shows neither.
            switch (_result)
            {
                case "0":
                    success.Visibility = Visibility.Collapsed;
                    failed.Visibility = Visibility.Visible;
                    break;
                case "1":
                    success.Visibility = Visibility.Visible;
                    failed.Visibility = Visibility.Collapsed;
                    break;
                default:
                    success.Visibility = Visibility.Collapsed;
                    failed.Visibility = Visibility.Collapsed;
                    break;
            }

            // Stopping and then starting restarts the full 2.5-second countdown when a new toast
            // arrives while one is still showing.
            if(_closeWndTimer.Enabled == true)
            {
                _closeWndTimer.Stop();
            }

            _closeWndTimer.Start();

            // With bIsVideoShow set and a non-zero handle, the owner is set by native handle
            // through WindowInteropHelper. Otherwise the main window becomes the owner.
            if (bIsVideoShow && FXService.Instance.VideoTopWndHanle != IntPtr.Zero)
            {
                var nowUIPtr = new System.Windows.Interop.WindowInteropHelper(this).Owner = FXService.Instance.VideoTopWndHanle;
            }
            else
            {
                this.Owner = Application.Current.MainWindow;
            }
            Show();

        }
        catch (Exception ex)
        {

        }
    }
}
