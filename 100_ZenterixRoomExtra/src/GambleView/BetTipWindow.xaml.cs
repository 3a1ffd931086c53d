/*
 * Shows a short-lived tip above the bet popup that tells the outcome or state of a bet.
 * ShowByTipMode sets the mode on the BetTipViewModel that serves as DataContext, moves the window
 * and fills the odds-not-enough text when that mode is chosen. It then shows the window and
 * restarts a ten-second timer. The timer tick hides the window rather than closing it, so the
 * owner can keep reusing one instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using BelvaTra.UILibrary.Util;
using Zenterix.RoomExtra.GambleView.ViewModel;
using Zenterix.MsgBus;
using static Zenterix.MsgBus.UPWork.ShowRecharge;

namespace Zenterix.RoomExtra.GambleView
{
    /// <summary>
    /// BetTipWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BetTipWindow : Window
    {
        /// <summary>
        /// 种豆提示指针
        /// </summary>
        private BetTipViewModel TipVM = null;

        /// <summary>
        /// 显示计时器
        /// </summary>
        private DispatcherTimer ShowTimer = null;

        public BetTipWindow()
        {
            InitializeComponent();

            TipVM = new BetTipViewModel();
            this.DataContext = TipVM;

            ShowTimer = new DispatcherTimer();
            //显示10秒后自动隐藏
            ShowTimer.Interval = TimeSpan.FromSeconds(10);
            ShowTimer.Tick += ShowTimer_Tick;
        }
        /// <summary>
        /// 显示冷却定是器的回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes the timer one-shot: each ShowByTipMode call gets a single
                // tick, ten seconds after its Start.
                ShowTimer.Stop();
                if (this.IsVisible)
                {//显示冷却结束后，自动关闭弹窗
                    // Hide instead of Close keeps the window usable for the next ShowByTipMode
                    // call.
                    this.Hide();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 根据不同模式展示提示框
        /// </summary>
        /// <param name="model">模式</param>
        /// <param name="OwnerLT">父窗口左上角屏幕坐标</param>
        /// <param name="BetInfo">种豆信息用于赔率不足模式显示</param>
        public void ShowByTipMode(BetTipViewModel.TipShowModel model, Point OwnerLT, ZENTERIX.BuyBetRsp BetInfo = null)
        {
            try
            {
                if (TipVM != null)
                {
                    TipVM.ShowModel = model;
                }
                //修正定位
                double dpidata = BelvaTra.UILibrary.Util.DpiScale.GetDpiScale();

                this.Left = OwnerLT.X;
                // OwnerLT is used as given, with no DPI correction. The tip's left edge lines up
                // with it and its top sits 45 units higher, so (300, 200) gives Left 300 and Top
                // 155.
                this.Top = OwnerLT.Y - 45;

                if (model == BetTipViewModel.TipShowModel.TipModel_OddsNoEnough)
                {//设置赔率不足情况下的内容
                    SetOddsNoEnoughLabelConent(BetInfo);
                }
                //显示提示框
                this.Show();
                //显示结果计时器
                if (ShowTimer != null)
                {//启动计时器，若显示冷却结束未再次种豆则关闭弹窗
                    if (ShowTimer.IsEnabled)
                    {
                        // Stop before Start restarts the countdown, so a tip shown while an
                        // earlier one is still up gets the full ten seconds.
                        ShowTimer.Stop();
                    }
                    ShowTimer.Start();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 设置赔率不足情况下的内容
        /// </summary>
        private void SetOddsNoEnoughLabelConent(ZENTERIX.BuyBetRsp BetInfo)
        {
            try
            {
                // With no response data, the text block keeps whatever it showed last.
                if (BetInfo == null)
                {
                    return;
                }
                // Odds arrive as whole tenths and are shown divided by 10. With iBetOdds 25 and
                // iNestBestOdds 18, the text reads 1:2.5 for the part already bet and offers 1:1.8
                // for the rest. A next-best value of 0 means there is no lower tier, so the other
                // message says the rest was returned.
                if (BetInfo.iNestBestOdds != 0)
                {//下一步赔率不为0

                    string info = string.Format("您的{0}银豆已按照1:{1}种豆，剩余的{2}银豆是否按照1:{3}种豆？", BetInfo.iSuccessExchangeAmount, BetInfo.iBetOdds / 10.0, BetInfo.iFailedExchangeAmount, BetInfo.iNestBestOdds / 10.0);

                    OddsNoEnoughTB.Text = info;
                }
                else
                {//下一步赔率为0
                    string info = string.Format("您的{0}银豆已按照1:{1}种豆，剩余的{2}银豆由于豆池不够已经退回！", BetInfo.iSuccessExchangeAmount, BetInfo.iBetOdds / 10.0, BetInfo.iFailedExchangeAmount);
                    OddsNoEnoughTB.Text = info;
                }
            }
            catch (Exception)
            { }
        }

        private void Recharge_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DispatcherProxy.ShowToRecharge(ShowType.DisplayRechargeWindow, RechargeType.BannerBean);
            }
            catch (Exception)
            { }
        }
    }
}
