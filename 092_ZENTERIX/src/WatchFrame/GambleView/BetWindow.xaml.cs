/*
 * Runs the bet entry dialog for one gamble unit. Initialize stores the unit id, name and odds (in
 * tenths), and Window_Loaded shows them, requests wallet and remaining-bean data, and creates an
 * owned tip window. Edits to the amount recompute the maximum payout. The bet button checks
 * agreement, loaded data, unit state, amount range, balance and bet existence before sending an
 * asynchronous buy request. The reply comes back through the view model's BuyBetRspAct, which
 * picks a tip or message box by result code, may adopt new odds or a leftover amount, refreshes
 * the remaining beans and re-enables the button only while the odds are nonzero.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZENTERIX;
using Zenterix.WatchFrame.GambleView.Model;
using Zenterix.WatchFrame.GambleView.ViewModel;

namespace Zenterix.WatchFrame.GambleView
{
    public partial class BetWindow : Window
    {
        private BetViewModel BetVM;
        private int GambleUnitId;
        /// <summary>
        /// Odds in tenths, divided by 10 wherever they are shown; after a code-0 reply they are
        /// replaced by the server's next-best odds.
        /// </summary>
        private int BetUnitOdds;
        /// <summary>
        /// Created in Window_Loaded and null before then, which is what the null checks before
        /// ShowByTipMode cover.
        /// </summary>
        private BetTipWindow TipWnd;
        private string GambleUnitName = "";

        public BetWindow()
        {
            try
            {
                InitializeComponent();
                BetVM = new BetViewModel();
                this.DataContext = BetVM;
                // Subscribed once for the window's lifetime; after a request is sent, this handler
                // is the only path that re-enables the bet button.
                BetVM.BuyBetRspAct += OnBuyBetAction;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Must be called before the window loads, because Window_Loaded reads these fields for its
        /// labels and requests.
        /// </summary>
        public void Initialize(int UnitId, string UnitName, int BetOdds)
        {
            try
            {
                GambleUnitId = UnitId;
                GambleUnitName = UnitName;
                BetUnitOdds = BetOdds;
            }
            catch (Exception)
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
                Application.Current.MainWindow.Activate();
            }
            catch (Exception)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                UnitNameLabel.Text = GambleUnitName;
                SilverTBox.Focus();
                OddsLabel.Content = string.Format("倍数 {0}", BetUnitOdds / 10d);
                if (BetVM != null)
                {
                    // Both requests are asynchronous. Until they fill WalletInfo and
                    // RemainBeanInfo, BetButton_Click and AllBtn_Click refuse to act.
                    BetVM.ReqWalletInfoAsync();
                    BetVM.ReqRemainBeansNumAsync(GambleUnitId, BetUnitOdds);
                }
                TipWnd = new BetTipWindow();
                TipWnd.Owner = this;
            }
            catch (Exception)
            {
            }
        }

        private void SilverTBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string text = SilverTBox.Text.Trim();
                long parsed = 0L;
                // Empty, zero or unparsable input is cleared and the payout is shown as 0, so the
                // box never keeps non-numeric text.
                if (text.Length == 0 || text == "0" || !long.TryParse(text, out parsed))
                {
                    SilverTBox.Text = "";
                    ProfitLabel.Content = "最多可得 0";
                    return;
                }
                long amount = System.Convert.ToInt64(text);
                double percent = GambleViewModel.Instance().percent;
                // A percentage outside 0 to 100 is treated as no deduction.
                if (percent < 0d || percent > 100d)
                {
                    percent = 0d;
                }
                double rate = (100d - percent) / 100d;
                // Amount 1000, odds 25 (2.5) and percent 10 give a rate of 0.9 and a profit of
                // (long)(1000 × 2.25) = 2250. The cast drops any fraction.
                long profit = (long)(amount * (BetUnitOdds / 10d * rate));
                ProfitLabel.Content = string.Format("最多可得 {0}", profit);
            }
            catch (Exception)
            {
            }
        }

        private void BetButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LiveRoom/Quiz/Bohnanza/Confirm" });
                // Only an explicit false blocks the bet; a null (indeterminate) checkbox state
                // passes this test.
                if (ProtocolCbx.IsChecked == false)
                {
                    ShowMessageBox("必须同意平台种豆规范才能种豆哦~");
                    return;
                }
                // Every early return below re-enables the button. Once a request is sent, only
                // OnBuyBetAction enables it again.
                BetBtn.IsEnabled = false;
                if (BetVM == null || BetVM.WalletInfo == null || BetVM.RemainBeanInfo == null)
                {
                    ShowMessageBox("数据请求异常，请稍后重试！");
                    BetBtn.IsEnabled = true;
                    return;
                }
                LocalGambleInfo gambleInfo = GambleViewModel.Instance().GetGambleInfoByUnitID(GambleUnitId);
                if (gambleInfo == null)
                {
                    ShowMessageBox("未能找到种豆信息，请稍后重试！");
                    BetBtn.IsEnabled = true;
                    return;
                }
                // Only a state of 1 accepts bets; any other state keeps the request from being
                // sent.
                if (gambleInfo.GambleState != 1)
                {
                    BetBtn.IsEnabled = true;
                    ShowMessageBox("该场种豆已处于暂停或者结束状态，不能种豆！");
                    return;
                }
                string text = SilverTBox.Text.Trim();
                if (text.Length == 0)
                {
                    BetBtn.IsEnabled = true;
                    ShowMessageBox("种豆数为空，请重新输入！");
                    SilverTBox.Focus();
                    return;
                }
                Point position = new Point(Left, Top);
                // The text box accepts Int64; a bet above Int32.MaxValue cannot be sent.
                int betAmount;
                if (!int.TryParse(text, out betAmount))
                {
                    BetBtn.IsEnabled = true;
                    ShowMessageBox("种豆数超出范围，请重新输入！");
                    SilverTBox.Focus();
                    return;
                }
                // If the amount exceeds the wallet's bean count, the no-money tip is shown and
                // nothing is sent.
                if (betAmount > BetVM.WalletInfo.lItemWhiteBeanCount)
                {
                    if (TipWnd != null)
                    {
                        TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_NoMoney, position, null);
                    }
                    BetBtn.IsEnabled = true;
                    return;
                }
                // If IsBetExisted reports no bet for this unit, the no-bet tip is shown instead of
                // sending the request.
                if (!GambleViewModel.Instance().IsBetExisted(GambleUnitId))
                {
                    if (TipWnd != null)
                    {
                        TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_NoBet, position, null);
                    }
                    BetBtn.IsEnabled = true;
                    return;
                }
                // The waiting tip goes up before the request, and the tip chosen from the reply
                // replaces it through the same window.
                TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_WaitForResult, position, null);
                BetVM.ReqBuyBetAsync(GambleUnitId, BetUnitOdds, betAmount);
            }
            catch (Exception)
            {
            }
        }

        private void OnBuyBetAction(BuyBetRsp rsp)
        {
            try
            {
                // If the dialog is no longer visible when the reply arrives, only the button is
                // restored and no tip is shown.
                if (!this.IsVisible)
                {
                    BetBtn.IsEnabled = true;
                    return;
                }
                // The wallet is refreshed for every reply that reaches a visible window, including
                // failures.
                BetVM?.ReqWalletInfoAsync();
                Point position = new Point(Left, Top);
                if (rsp == null)
                {
                    if (TipWnd != null)
                    {
                        TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_Failed, position, null);
                    }
                    BetBtn.IsEnabled = true;
                    return;
                }
                switch (rsp.iCode)
                {
                    // Code 0 branches on the exchanged amounts. If nothing was exchanged, the odds
                    // changed: the new odds are adopted, the label and payout are recomputed and
                    // the button is relabelled to accept. A partial exchange shows the shortfall
                    // tip and loads the failed remainder for resubmission. A full exchange shows
                    // success and clears the input.
                    case 0:
                        if (rsp.iSuccessExchangeAmount == 0)
                        {
                            if (TipWnd != null)
                            {
                                TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_OddsChanged, position, null);
                            }
                            BetUnitOdds = rsp.iNestBestOdds;
                            OddsLabel.Content = string.Format("倍数 {0}", BetUnitOdds / 10d);
                            // Called directly with null event args, since the handler reads only
                            // the text box.
                            SilverTBox_TextChanged(SilverTBox, null);
                            BetBtn.Content = "接受并种豆";
                        }
                        else if (rsp.iFailedExchangeAmount != 0)
                        {
                            if (TipWnd != null)
                            {
                                TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_OddsNoEnough, position, rsp);
                            }
                            BetUnitOdds = rsp.iNestBestOdds;
                            BetBtn.Content = BetUnitOdds == 0 ? "确认种豆" : "接受并种豆";
                            // Setting Text raises TextChanged, which recomputes the payout at the
                            // new odds. For example, 1000 requested with 600 exchanged leaves 400
                            // in the box.
                            SilverTBox.Text = rsp.iFailedExchangeAmount.ToString();
                        }
                        else
                        {
                            if (TipWnd != null)
                            {
                                TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_Success, position, null);
                            }
                            BetUnitOdds = rsp.iNestBestOdds;
                            BetBtn.Content = "确认种豆";
                            SilverTBox.Text = "";
                        }
                        break;
                    case 13:
                        if (TipWnd != null)
                        {
                            TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_Failed, position, null);
                        }
                        break;
                    case 12:
                        if (TipWnd != null)
                        {
                            TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_NoMoney, position, null);
                        }
                        break;
                    // Any other code outside this list falls to the default branch, which shows
                    // the generic failure tip.
                    case 30003:
                        ShowMessageBox("对不起，你已被列入黑名单，请联系客服。");
                        break;
                    // Codes 10009 and 10010 both go to ShowOperationCodeMsg, which picks the
                    // message text from the code.
                    case 10009:
                        ShowOperationCodeMsg(rsp.iCode);
                        break;
                    case 10010:
                        ShowOperationCodeMsg(rsp.iCode);
                        break;
                    default:
                        if (TipWnd != null)
                        {
                            TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_Failed, position, null);
                        }
                        break;
                }
                if (BetVM != null)
                {
                    // The remaining beans are re-requested with the possibly updated odds, so the
                    // all-in limit matches the current odds.
                    BetVM.ReqRemainBeansNumAsync(GambleUnitId, BetUnitOdds);
                }
                // Zero odds, such as a reply with no next-best odds, leave the button disabled.
                // Any nonzero odds enable it, whatever the result code was.
                BetBtn.IsEnabled = BetUnitOdds != 0;
            }
            catch (Exception)
            {
            }
        }

        private void SilverTBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Allows only keypad digits, top-row digits without Shift, Backspace, Delete and
                // the left and right arrows. Every other key is swallowed, including the V of
                // Ctrl+V.
                if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                    || (e.Key >= Key.D0 && e.Key <= Key.D9 && !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
                    || e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left || e.Key == Key.Right)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ShowMessageBox(string tip)
        {
            try
            {
                // Empty or null text is ignored, so no blank box is posted.
                if (tip == null || tip.Length == 0)
                {
                    return;
                }
                Zenterix.MessageBus.CmdWin.MessageBoxReq req = new Zenterix.MessageBus.CmdWin.MessageBoxReq();
                req.MsgText = tip;
                // The box shows only its OK button.
                req.CancelVisible = false;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
            }
            catch (Exception)
            {
            }
        }

        private void ShowOperationCodeMsg(int code)
        {
            try
            {
                // These defaults apply if the reply callback does not run or returns nothing. With
                // level 0 and state 1, the suffix falls to the open-noble hint.
                int nobleLvl = 0;
                int nobleState = 1;
                Zenterix.MessageBus.CmdLogin.NobleInfoReq nobleReq = new Zenterix.MessageBus.CmdLogin.NobleInfoReq();
                nobleReq.act += (object obj) =>
                {
                    if (obj == null)
                    {
                        return;
                    }
                    Zenterix.MessageBus.CmdLogin.NobleInfoRsp nobleRsp = obj as Zenterix.MessageBus.CmdLogin.NobleInfoRsp;
                    if (nobleRsp == null)
                    {
                        return;
                    }
                    nobleLvl = nobleRsp.nobleLevel;
                    nobleState = nobleRsp.nobleStatus;
                };
                // The level and state are read right after this call, so they reflect the reply
                // only if the callback ran during SendMessage.
                Zenterix.MessageBus.CommImpl.Impl.SendMessage(nobleReq);
                string message = "";
                switch (code)
                {
                    case 10009:
                        message = "超过每次种豆";
                        break;
                    case 10010:
                        message = "今日种豆次数已达";
                        break;
                }
                if (message.Length != 0)
                {
                    // Level 1 or above with a state other than 1 gets the upgrade hint below level
                    // 6, and the system-limit text at 6 or above; for example, level 3 with state
                    // 0 gets the upgrade hint. All other cases get the open-noble hint.
                    if (nobleLvl >= 1 && nobleState != 1)
                    {
                        if (nobleLvl < 6)
                        {
                            message += "上限，升级贵族可提高上限";
                        }
                        else
                        {
                            message += "系统上限";
                        }
                    }
                    else
                    {
                        message += "上限，开通贵族可提高上限";
                    }
                    Zenterix.MessageBus.CmdWin.MessageBoxReq boxReq = new Zenterix.MessageBus.CmdWin.MessageBoxReq();
                    boxReq.MsgText = message;
                    boxReq.OkContent = "了解详情";
                    boxReq.CancelVisible = false;
                    boxReq.act += (object obj) =>
                    {
                        try
                        {
                            // The box's callback result is turned into a string and parsed as a
                            // bool; true opens the details page. A parse failure is caught and
                            // ignored.
                            if (bool.Parse(obj.ToString()))
                            {
                                Process.Start(new ProcessStartInfo("https://vip-info.example/product/141"));
                            }
                        }
                        catch (Exception)
                        {
                        }
                    };
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(boxReq);
                }
            }
            catch (Exception)
            {
            }
        }

        private void FirstBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The presets only write the text; TextChanged then recomputes the payout from it.
                SilverTBox.Text = "100";
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog("first btn clicked", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {
            }
        }

        private void SecondBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SilverTBox.Text = "500";
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog("second btn clicked", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {
            }
        }

        private void ThirdBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SilverTBox.Text = "5000";
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog("third btn clicked", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {
            }
        }

        private void AllBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (BetVM == null || BetVM.WalletInfo == null || BetVM.RemainBeanInfo == null)
                {
                    Zenterix.MessageBus.CmdLog.TafLog invalidLog = new Zenterix.MessageBus.CmdLog.TafLog("bet vm is invaild", false);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(invalidLog);
                    return;
                }
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LiveRoom/Quiz/Bohnanza/All-in" });
                // All-in takes the smaller of the wallet balance and the remaining bean capacity;
                // with 3000 and 1200 the box gets 1200. A negative result leaves the box
                // unchanged.
                long amount = Math.Min(BetVM.WalletInfo.lItemWhiteBeanCount, BetVM.RemainBeanInfo.lBetRemainNum);
                if (amount >= 0L)
                {
                    SilverTBox.Text = amount.ToString();
                }
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog("one thousand btn clicked", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {
            }
        }

        private void SilverTBox_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the event handled keeps the right click from reaching the text box's own
                // handling, such as opening its context menu.
                e.Handled = true;
            }
            catch
            {
            }
        }

        private void RechargeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog closes first, and then the open-recharge message and click report are
                // posted.
                Close();
                global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.OpenRecharge, null);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LiveRoom/Quiz/Bohnanza/Recharge" });
            }
            catch (Exception)
            {
            }
        }
    }
}
