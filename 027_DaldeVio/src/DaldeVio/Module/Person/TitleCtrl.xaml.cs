/*
 * Code-behind for the title-bar avatar button, which shows the PopupWin hover card. When a
 * logged-in user hovers the button, `vm.bEnterAvatarBtn` is set and a 300 ms delay timer starts.
 * When that timer fires, if the pointer is still over the button or popup, the popup is created on
 * first use, placed under the button, and shown. The user info is then refreshed and a repeating
 * 300 ms hide timer starts. On each tick the hide timer hides the popup once neither hover flag is
 * set. Timer ticks run off the UI thread, so window work is marshalled through
 * `Helper.InvokeOnUIAsync` and the flags are checked again there.
 */
using DaldeVio.ToolUnity;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DaldeVio.Module.Person
{
    /// <summary>
    /// TitleCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class TitleCtrl : UserControl
    {
        private PersonVM vm;

        /// <summary>
        /// Null until the first delayed show; after that the same window is reused and only hidden,
        /// never closed.
        /// </summary>
        private PopupWin wndPupup;

        private System.Timers.Timer delayShowTimer;

        private System.Timers.Timer hidePupupTimer;

        public TitleCtrl()
        {
            vm = PersonVM.Instance;
            this.DataContext = vm;

            InitializeComponent();
            try
            {
                delayShowTimer = new System.Timers.Timer();
                // `System.Timers.Timer` repeats by default, so this timer stops itself on its
                // first tick to act once per hover.
                delayShowTimer.Interval = 300;
                delayShowTimer.Elapsed += DelayShowTimer_Elapsed;

                hidePupupTimer = new System.Timers.Timer();
                // This timer repeats every 300 ms while the popup is shown, until both hover flags
                // are clear or `HidePersonWnd` stops it.
                hidePupupTimer.Interval = 300;
                hidePupupTimer.Elapsed += HidePupupTimer_Elapsed;
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }

        private void BtnAvatar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A logged-in click only reports a navigation event; a logged-out click starts
                // login against the top window.
                if (vm.bIsLogined)
                {
                    var properties = new List<Tuple<string, string>>();
                    properties.Add(new Tuple<string, string>("navi_name", "我的"));
                    WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", properties, "通用页面", "顶部导航");
                }
                else
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }

        private void HidePupupTimer_Elapsed(object? sender, ElapsedEventArgs e)
        {
            try
            {
                // The flags are checked on the timer thread to avoid needless UI dispatches, and
                // again on the UI thread because they may change before the queued work runs.
                if (!vm.bEnterAvatarBtn && !vm.bEnterPopup)
                {
                    Helper.InvokeOnUIAsync(() =>
                   {
                       try
                       {
                           if (!vm.bEnterAvatarBtn && !vm.bEnterPopup)
                           {
                               if (wndPupup?.IsVisible == true)
                               {
                                   wndPupup.Hide();
                               }

                               if (hidePupupTimer.Enabled)
                               {
                                   hidePupupTimer.Stop();
                               }
                           }
                       }
                       catch (Exception ex)
                       {
                           PersonLog.Error(ex.Message);
                       }
                   });
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }

        private void DelayShowTimer_Elapsed(object? sender, ElapsedEventArgs e)
        {
            try
            {
                // Stopped first so that one hover produces at most one show.
                if (delayShowTimer.Enabled)
                {
                    delayShowTimer.Stop();
                }
                if (vm.bEnterAvatarBtn || vm.bEnterPopup)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (vm.bEnterAvatarBtn || vm.bEnterPopup)
                            {
                                if (wndPupup == null)
                                {
                                    wndPupup = new PopupWin();
                                    wndPupup.parent = this;
                                }
                                // Topmost is set on every show, before positioning.
                                wndPupup.Topmost = true;

                                // Screen coordinates of the button are divided by the DPIHelper
                                // value, then offset. For example, point (600, 30) with a value of
                                // 1.5 gives Left 275 and Top 48.
                                var point = BtnAvatar.PointToScreen(new Point(0, 0));
                                var dpi = DPIHelper.GetDpiFromVisual(this);
                                wndPupup.Left = point.X / dpi - 125;
                                wndPupup.Top = point.Y / dpi + 28;

                                wndPupup.Show();
                                // User info is refreshed on every show, using the current uid.
                                vm.CheckUpdateUserInfo(FXService.Instance.lUid);
                                if (!hidePupupTimer.Enabled)
                                {
                                    hidePupupTimer.Start();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            PersonLog.Error(ex.Message);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }

        private void btnAvatar_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (vm.bIsLogined)
                {
                    // Only logged-in users start the delay. Leaving the button does not stop the
                    // delay timer; the cleared flag is rechecked when it fires.
                    vm.bEnterAvatarBtn = true;
                    if (!delayShowTimer.Enabled)
                    {
                        delayShowTimer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }

        private void btnAvatar_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (vm.bIsLogined)
                {
                    vm.bEnterAvatarBtn = false;
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }

        /// <summary>
        /// Clears both hover flags before hiding so neither timer shows or keeps the popup
        /// afterwards. PopupWin calls this through its `parent` field.
        /// </summary>
        public void HidePersonWnd()
        {
            try
            {
                vm.bEnterAvatarBtn = false;
                vm.bEnterPopup = false;
                if (!vm.bEnterAvatarBtn && !vm.bEnterPopup)
                {
                    if (wndPupup?.IsVisible == true)
                    {
                        wndPupup.Hide();
                    }

                    if (hidePupupTimer?.Enabled == true)
                    {
                        hidePupupTimer.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
        }
    }
}
