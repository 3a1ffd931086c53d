/*
 * A badge user control that shares the FansBadgeVM singleton as its DataContext. It hands the view
 * model a reference to itself and three callbacks, so the view model can close the badge details
 * window and show or close the tip window. Clicking the control either starts login or opens the
 * details window above the control. Each window is cached in a field and created again only when
 * that field is empty or, for the details window, no longer attached to a presentation source. The
 * callbacks queue their work through InvokeOnUIAsync before they touch any window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ChatView.ViewModel;
using VelreNex.WelriVo;
using BelvaTra.UI.Wnd;

namespace Zenterix.ChatView.Module.FansBadge
{
    /// <summary>
    /// FansPhotoCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class FansPhotoCtrl : UserControl
    {
        /// <summary>
        /// Null, or a closed window that is still referenced, means a click creates a new one.
        /// </summary>
        private FansBadgeInfoWnd FansBadgeInfoWnd;
        /// <summary>
        /// Reset to null on close so that the next show call builds a fresh window.
        /// </summary>
        private SuperFansDayWnd SuperFansDayWindow;

        // 构造函数
        public FansPhotoCtrl()
        {
            var vm = FansBadgeVM.Instance;
            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // the view model as soon as they are created.
            DataContext = vm;
            FansBadgeVM.Instance.fansPhotoCtrl = this;
            InitializeComponent();
            vm.FansCtrl = this;
            // These callbacks let the view model close or show windows without a reference to the
            // window classes.
            vm.CloseFansBadgeInfoWndAction = DoCloseFansBadgeInfoWnd;
            vm.ShowSuperFansDayWndAction = DoShowSuperFansDayWnd;
            vm.CloseSuperFansDayWndAction = DoCloseSuperFansDayWnd;
        }


        #region 徽章详情界面


        /// <summary>
        /// 打开徽章详情界面
        /// </summary>
        private void OpenFansBadgeInfoWnd()
        {

            try
            {
                // When logged out, the click handler starts login instead of calling this method,
                // so this is a second guard.
                if (!BelvaTra.FXService.Instance.bLogined)
                {
                    return;
                }

                // PresentationSource.FromVisual returns null once a window has been closed. A
                // details window the user closed is therefore replaced rather than reused.
                if (FansBadgeInfoWnd == null || PresentationSource.FromVisual(FansBadgeInfoWnd) == null)
                {
                    FansBadgeInfoWnd = new FansBadgeInfoWnd();
                    FansBadgeVM vm = FansBadgeVM.Instance;

                    // Setting the owner keeps the popup above the host window and closes it with
                    // that window.
                    this.FansBadgeInfoWnd.Owner = Window.GetWindow(this);

                    System.Windows.Point loc = this.PointToScreen(new System.Windows.Point(0, 0));
                    // PointToScreen gives device pixels, and Left and Top are device-independent
                    // units. At 150% scale a screen X of 300 becomes 200.
                    double dpiscale = DPIHelper.GetDpiScale();
                    // Centres the 272-unit-wide window over the control: with a control width of
                    // 72, Left is 100 units left of the control.
                    this.FansBadgeInfoWnd.Left = loc.X / dpiscale - (272 - vm.FansPhotoCtrlWidth) / 2;
                    // Places the window's top 250 units above the control's top edge.
                    this.FansBadgeInfoWnd.Top = loc.Y / dpiscale - 250;
                    this.FansBadgeInfoWnd.Show();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 关闭徽章详情界面
        /// </summary>
        private void CloseFansBadgeInfoWnd()
        {
            try
            {
                // A non-null window that is hidden is left open and stays referenced.
                if (this.FansBadgeInfoWnd != null && this.FansBadgeInfoWnd.IsVisible)
                {
                    this.FansBadgeInfoWnd.Close();
                    this.FansBadgeInfoWnd = null;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 关闭徽章详情界面
        /// </summary>
        private void DoCloseFansBadgeInfoWnd()
        {
            try
            {
                // The close is queued, so this returns before the window has actually closed.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    CloseFansBadgeInfoWnd();
                });
            }
            catch (Exception ex)
            {
            }
        }
        #endregion


        #region 进房天赐日提示

        /// <summary>
        /// 显示天赐日提示窗口
        /// </summary>
        private void DoShowSuperFansDayWnd()
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
               {
                   try
                   {
                       Window wnd = Window.GetWindow(this);
                       // With no host window there is nowhere to anchor the tip, so nothing is
                       // shown.
                       if (wnd == null)
                       {
                           return;
                       }

                       // Only one tip window exists at a time, and repeated show calls while it is
                       // open are ignored.
                       if (SuperFansDayWindow == null)
                       {
                           SuperFansDayWindow = new SuperFansDayWnd();
                           SuperFansDayWindow.Owner = Window.GetWindow(this);
                           System.Windows.Point loc = this.PointToScreen(new System.Windows.Point(0, 0));
                           double dpiscale = DPIHelper.GetDpiScale();

                           // Puts the window 16 units left of the control, with its bottom edge 42
                           // units above the control's top.
                           SuperFansDayWindow.Left = loc.X / dpiscale - 16;
                           SuperFansDayWindow.Top = loc.Y / dpiscale - SuperFansDayWindow.Height - 42;
                           SuperFansDayWindow.Show();
                       }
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


        /// <summary>
        /// 关闭天赐日提示窗口
        /// </summary>
        private void DoCloseSuperFansDayWnd()
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Safe to call repeatedly. Clearing the field lets the next show call
                        // create a new window.
                        if (SuperFansDayWindow != null)
                        {
                            SuperFansDayWindow.Close();
                            SuperFansDayWindow = null;
                        }
                    }
                    catch
                    {
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }
        #endregion


        /// <summary>
        /// 未登录点击 呼起登录
        /// 已登录点击  打开徽章详情界面
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A logged-out click opens login against the top window and does not open the
                // details window.
                if (!BelvaTra.FXService.Instance.bLogined)
                {
                    BelvaTra.Login.LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
                    return;
                }

                OpenFansBadgeInfoWnd();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
