/*
 * Shows a timed bet notice window with an icon, a message and an optional recharge button. The
 * constructor binds a BetTipViewModel as DataContext and sets up a ten-second timer; ShowByTipMode
 * fills the view model, sizes the message font by its length, places the window and restarts the
 * timer, whose tick hides the window again. Hiding rather than closing lets the same instance be
 * shown repeatedly, and the recharge click hands a request for the current room to
 * GambleViewModel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using System.Windows.Threading;
using Zenterix.ExtraBoxs.Module.GambleView.ViewModel;
using BelvaTra;
using BelvaTra.Log;

using BelvaTra.UI;
using BelvaTra.UI.Controls.Buttons;

namespace Zenterix.ExtraBoxs.Module.GambleView
{
    /// <summary>
    /// BetTipWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BetTipWindow : Window
    {
        // 下注提示浮窗的 VM
        private BetTipViewModel TipVM = null;
        // 浮窗的展示计时器
        private DispatcherTimer ShowTimer = null;

        public BetTipWindow()
        {
            InitializeComponent();
            TipVM = new BetTipViewModel();
            this.DataContext = TipVM;
            ShowTimer = new DispatcherTimer();
            // The timer is only started by ShowByTipMode, so a shown tip stays up for ten seconds
            // after its latest show.
            ShowTimer.Interval = TimeSpan.FromSeconds(10);
            ShowTimer.Tick += new EventHandler(ShowTimer_Tick);
        }

        /// <summary>
        /// ShowTimer_Tick 浮窗计时器
        /// </summary>
        private void ShowTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // 超时后关闭浮窗
                ShowTimer.Stop();
                // The timer has already been stopped above so it fires once per show, and Hide is
                // used instead of Close so ShowByTipMode can show this same window again.
                if (this.IsVisible)
                {
                    this.Hide();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }
        /// <summary>
        /// 开始展示浮窗
        /// </summary>
        /// <param name="icon">消息类型</param>
        /// <param name="tipNote">提示信息</param>
        /// <param name="showRecharge">是否显示充值按钮</param>
        /// <param name="OwnerLT">浮窗位置</param>
        public void ShowByTipMode(BetTipViewModel.BetTipIcon icon, String tipNote, bool showRecharge, Point OwnerLT)
        {
            try
            {
                // 更新提示信息
                if (TipVM != null)
                {
                    TipVM.TipIconType = icon;
                    TipVM.ShowRechargeButton = showRecharge ? Visibility.Visible : Visibility.Collapsed;
                    TipVM.sBetNote = tipNote;
                    // Length limits are lower when the recharge button is visible: 22 and 39
                    // characters with it, 28 and 48 without. A 25-character note gets 12 point
                    // light with the button but 14 point bold without it; a null tipNote throws at
                    // Length and is logged, and the window is not shown.
                    if (showRecharge)
                    {
                        if (tipNote.Length <= 22)
                        {
                            NoteTextBlock.FontSize = 14.0;
                            NoteTextBlock.FontWeight = FontWeights.Bold;
                        }
                        else if (tipNote.Length > 22 && tipNote.Length <= 39)
                        {
                            NoteTextBlock.FontSize = 12.0;
                            NoteTextBlock.FontWeight = FontWeights.Light;
                        }
                        else
                        {
                            NoteTextBlock.FontSize = 11.0;
                            NoteTextBlock.FontWeight = FontWeights.Light;
                        }
                    }
                    else
                    {
                        if (tipNote.Length <= 28)
                        {
                            NoteTextBlock.FontSize = 14.0;
                            NoteTextBlock.FontWeight = FontWeights.Bold;
                        }
                        else if (tipNote.Length > 28 && tipNote.Length <= 48)
                        {
                            NoteTextBlock.FontSize = 12.0;
                            NoteTextBlock.FontWeight = FontWeights.Light;
                        }
                        else
                        {
                            NoteTextBlock.FontSize = 11.0;
                            NoteTextBlock.FontWeight = FontWeights.Light;
                        }
                    }
                }

                // 更新浮窗位置
                this.Left = OwnerLT.X;
                // The window's left edge lines up with the given point and its top sits 45 units
                // above it.
                this.Top = OwnerLT.Y - 45;
                this.Show();                

                // 开启定时器
                if (ShowTimer != null)
                {
                    if(ShowTimer.IsEnabled) {
                        // Stopping a running timer before Start restarts the ten-second countdown,
                        // so a repeat call extends the display rather than hiding early.
                        ShowTimer.Stop();
                    }
                    ShowTimer.Start();
                }

            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        #region event process function
        // 跳转充值详情
        private void Recharge_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The request uses mode 1 with the room owner pid and game id held by the
                // GambleViewModel singleton, so it reflects whatever room that view model last
                // recorded.
                VelreNex.WelriVo.ShowRecharge msg = new VelreNex.WelriVo.ShowRecharge()
                {
                    iMode = 1,
                    lPid = GambleViewModel.Instance.lRoomPid,
                    iGameId = GambleViewModel.Instance.iRoomGameId
                    
                };
                GambleViewModel.Instance.ToRecharge(msg);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }
        #endregion

    }
}
