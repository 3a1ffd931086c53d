/*
 * Drives the top bar over the video: a report button and a game-class button that opens a
 * recommendation panel. Reporting needs a login; without one, the click posts a login-window
 * request on the message bus instead. Hovering the game-class button fills the recommendation
 * list, shows the panel and starts a 500 ms timer. Each tick checks the button-hover and
 * panel-hover flags on the shared WatchViewModel singleton and hides the panel only once both are
 * false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Zenterix.WatchFrame.ViewModel;
using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.Model;
using System.Security.Cryptography;
using static Zenterix.MessageBus.CommImpl;
using System.Windows.Input;

namespace Zenterix.WatchFrame
{
    /// <summary>
    /// Interaction logic for VideoTopLayout.xaml
    /// </summary>
    public partial class VideoTopLayout : UserControl
    {
        /// <summary>
        /// Taken from the singleton in the constructor, so hover and visibility flags are shared
        /// with the panel's own view.
        /// </summary>
        WatchViewModel vm = null;
        /// <summary>
        /// Polls every 500 ms while the panel may be open and stops itself once both hover flags
        /// are false.
        /// </summary>
        System.Timers.Timer _recommendLayoutDelayTimer = new System.Timers.Timer(500);

        public VideoTopLayout()
        {
            InitializeComponent();

            this.UseLayoutRounding = true;

            vm = WatchViewModel.Instance();

            _recommendLayoutDelayTimer.Elapsed += _recommendLayoutDelayTimer_Elapsed;
        }

        private void _recommendLayoutDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The pointer moving from the button into the panel keeps one flag true, so the
                // panel stays open during the move.
                if(vm.bRecommendBtnHover == false && vm.bRecommendLayoutHover == false)
                {
                    _recommendLayoutDelayTimer.Stop();
                    vm.bRecommendLivingLayoutVisible = false;
                }
               
            }
            catch { }
        }

        private void reportBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null || vm.loginProxy == null || vm.loginProxy == null)
                    return;
               
                // A logged-out user gets the login window, and a second click is needed after
                // logging in to open the report dialog.
                if (vm.loginProxy.LoginArgs.bLogin == false) //未登陆
                {
                    Zenterix.MessageBus.CmdLogin.ReqLoginWnd loginWndMes = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(loginWndMes);
                }
                else
                    ShowReportWnd();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        private void ShowReportWnd()
        {
            try
            {
                if (vm == null || vm.loginProxy == null || vm.loginProxy.LoginArgs == null)
                    return;

                ReportWindow rptwnd = new ReportWindow();
                rptwnd.InitReportWnd(vm.loginProxy.LoginArgs.lUid, vm.lPid, vm.sNick, vm.sGameLiveDesc, vm.iGameId);
                // The owner is the main window so the modal dialog belongs to it; ShowDialog
                // blocks until the report window closes.
                rptwnd.Owner = System.Windows.Application.Current.MainWindow;
                rptwnd.ShowDialog();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        #region 游戏分类推荐相关

        private void BtnGameClass_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bRecommendBtnHover = true;
                // Skips Start when the timer is already running.
                if (!_recommendLayoutDelayTimer.Enabled)
                    _recommendLayoutDelayTimer.Start();

                // Runs only when the panel is hidden, so moving over the button again does not
                // reload or re-scroll a visible list.
                if (!vm.bRecommendLivingLayoutVisible)
                {
                    vm.UpdateRecommendVideoUIList();
                    vm.RecommendVideolListScrollToHomeAction?.Invoke();
                    vm.bRecommendLivingLayoutVisible = true;
                    Thickness arrowMargin = vm.RecommendVideoLayoutArrowMargin;
                    // Places the panel's arrow from the button's current width, e.g. an
                    // ActualWidth of 80 gives 42 + (68 / 2) - 8 = 68 for the right margin.
                    arrowMargin.Right = 42 + (int)(((btnGameClass.ActualWidth - 12) / 2)) - 8;
                    vm.RecommendVideoLayoutArrowMargin = arrowMargin;
                }
            }
            catch
            {
            }
        }
        
        private void BtnGameClass_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Only clears the flag; the timer does the hiding, so a quick move into the panel
                // keeps it open.
                vm.bRecommendBtnHover = false;
            }
            catch
            {
            }
        }

        #endregion
    }
}
