/*
 * Shows a small tip popup above a given point in one of several tip modes, and hides it ten
 * seconds after the most recent show. ShowByTipMode sets the mode on the view model that is bound
 * as DataContext, places the window and fills the odds-shortfall text when that mode is chosen. It
 * then shows the window and restarts the timer, and the timer's tick hides it again. A click on
 * the recharge element posts an open-recharge message on the local bus.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using ZENTERIX;
using Zenterix.WatchFrame.GambleView.ViewModel;

namespace Zenterix.WatchFrame.GambleView
{
    public partial class BetTipWindow : Window
    {
        private BetTipViewModel TipVM;
        private DispatcherTimer ShowTimer;

        public BetTipWindow()
        {
            InitializeComponent();
            TipVM = new BetTipViewModel();
            this.DataContext = TipVM;
            ShowTimer = new DispatcherTimer();
            // Every show restarts this one countdown, so a tip stays up ten seconds after the
            // latest call, not after the first.
            ShowTimer.Interval = TimeSpan.FromSeconds(10d);
            ShowTimer.Tick += ShowTimer_Tick;
        }

        private void ShowTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping here makes the timer fire only once, so it does not keep ticking while
                // the window is hidden.
                ShowTimer.Stop();
                if (this.IsVisible)
                {
                    Hide();
                }
            }
            catch (Exception)
            {
            }
        }

        public void ShowByTipMode(BetTipViewModel.TipShowModel model, Point OwnerLT, BuyBetRsp BetInfo = null)
        {
            try
            {
                if (TipVM != null)
                {
                    TipVM.ShowModel = model;
                }
                GambleViewModel.Instance().GetDPI();
                Left = OwnerLT.X;
                // The tip is placed 45 units above the given point; for example, a point at (300,
                // 200) puts its top-left corner at (300, 155).
                Top = OwnerLT.Y - 45d;
                if (model == BetTipViewModel.TipShowModel.TipModel_OddsNoEnough)
                {
                    SetOddsNoEnoughLabelConent(BetInfo);
                }
                Show();
                if (ShowTimer != null)
                {
                    // Stopping before Start resets the elapsed time, so a second tip within ten
                    // seconds still gets a full ten seconds.
                    if (ShowTimer.IsEnabled)
                    {
                        ShowTimer.Stop();
                    }
                    ShowTimer.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        private void SetOddsNoEnoughLabelConent(BuyBetRsp BetInfo)
        {
            try
            {
                if (BetInfo == null)
                {
                    return;
                }
                // Odds are held in tenths, so an iBetOdds of 25 shows as 2.5. A zero next-best
                // odds means no further odds are offered, so the remainder is reported as returned
                // rather than offered again.
                if (BetInfo.iNestBestOdds != 0)
                {
                    string text = string.Format("您的{0}银豆已按照1:{1}种豆，剩余的{2}银豆是否按照1:{3}种豆？",
                        BetInfo.iSuccessExchangeAmount, BetInfo.iBetOdds / 10d, BetInfo.iFailedExchangeAmount, BetInfo.iNestBestOdds / 10d);
                    OddsNoEnoughTB.Text = text;
                }
                else
                {
                    string text = string.Format("您的{0}银豆已按照1:{1}种豆，剩余的{2}银豆由于豆池不够已经退回！",
                        BetInfo.iSuccessExchangeAmount, BetInfo.iBetOdds / 10d, BetInfo.iFailedExchangeAmount);
                    OddsNoEnoughTB.Text = text;
                }
            }
            catch (Exception)
            {
            }
        }

        private void Recharge_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.OpenRecharge, null);
            }
            catch (Exception)
            {
            }
        }
    }
}
