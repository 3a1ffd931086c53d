using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.GambleView.Model;
using BelvaTra;
using BelvaTra.Log;
using Wup;
using Zenterix.ExtraBoxs.Module.GambleView.ViewModel;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.MsgBox;
using BelvaTra.Login;


namespace Zenterix.ExtraBoxs.Module.GambleView
{
    /// <summary>
    /// This class will display the bet window
    /// </summary>
    public partial class BetWindow : Window
    {
        /// <summary>
        /// The constructor of the BetWindow class, do some initializations
        /// </summary>
        public BetWindow()
        {
            try
            {
                this.InitializeComponent();

                BetVM = new BetViewModel();
                // Set the data context of the bet window
                this.DataContext = BetVM;
                // Register the buy bet response notify observer
                BetVM.BuyBetRspAct += this.OnBuyBetAction;
            }
            catch (Exception e)
            {
                LogUtils.Error(LogModule, e.Message);
            }

        }


        /// <summary>
        /// Initialize the bet window
        /// </summary>
        /// <param name="UnitId">the bet unit id</param>
        /// <param name="UnitName">the bet unit name</param>
        /// <param name="BetOdds">the bet unit odds</param>
        public void Initialize(int UnitId, string UnitName, int BetOdds)
        {
            try
            {
                // Must be called before Show. Window_Loaded reads the unit name and odds set here.
                GambleUnitId = UnitId; GambleUnitName = UnitName; BetUnitOdds = BetOdds;
            }
            catch (Exception e)
            {
                LogUtils.Error(LogModule, e.Message);
            }
        }


        /// <summary>
        /// Close the bet window
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                // Reactivate the main window of the app
                Application.Current.MainWindow.Activate();
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }

        }

        /// <summary>
        /// Deal with thing automatically after the bet window was loaded
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                UnitNameLabel.Text = GambleUnitName;
                SilverTBox.Focus();

                if (BetVM != null)
                {
                    // Both requests are asynchronous. Until they return, WalletInfo and
                    // RemainBeanInfo stay null and the Bet and All buttons refuse to act.
                    BetVM.ReqWalletInfoAsync();
                    BetVM.ReqRemainBeansNumAsync(GambleUnitId, BetUnitOdds);
                }

                // The tip window is owned by this window, so it closes and minimizes with it. It
                // exists only after Loaded, which is why the handlers test it for null.
                TipWnd = new BetTipWindow();
                TipWnd.Owner = this;
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }
        }


        /// <summary>
        /// The middleware function to do something after the text of the TextBox was changed
        /// </summary>
        private void SilverTBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {

            try
            {
                string BetSilverCountStr = SilverTBox.Text.Trim();
                Int64 temp = 0;

                // TryParse rejects signs other than digits, overflow beyond Int64 and any leftover
                // junk. Clearing the box here raises TextChanged again, which then returns early
                // on the empty string.
                if (BetSilverCountStr.Length == 0 || BetSilverCountStr == "0" || !Int64.TryParse(BetSilverCountStr, out temp))
                {
                    SilverTBox.Text = "";       // Set SilverTBox to be empty
                    ProfitLabel.Content = "最多可得 0";    // Set the ProfitLabel display "max profit: 0"
                    return;
                }

                // Try to update the bet profit
                Int64 SilverCount = System.Convert.ToInt64(BetSilverCountStr);
                double dConvertProfit = GambleViewModel.Instance.percent;
                // A percent outside 0..100 is treated as no cut, so the shown profit never goes
                // negative or above the plain odds.
                if (dConvertProfit < 0 || dConvertProfit > 100)
                {
                    dConvertProfit = 0;
                }
                double dConvertPercent = (100 - dConvertProfit) / 100;
                // Worked example: odds 25 with a 5 percent cut gives 25 / 10 * 0.95 = 2.375 per
                // bean, so a 1000-bean stake shows at most 2375. The result is truncated toward
                // zero by the cast.
                Int64 MaxWonBeanCount = (Int64)((SilverCount) * (BetUnitOdds / (double)10 * dConvertPercent));
                ProfitLabel.Content = string.Format("最多可得 {0}", MaxWonBeanCount);

            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }

        }


        /// <summary>
        /// Start to betting
        /// </summary>
        private void BetButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WelriTo.ReportEvent("Click/Audience/LiveRoom/Quiz/Bohnanza/Confirm", "");

                if (ProtocolCbx.IsChecked == false)
                {
                    ShowMessageBox("必须同意虎牙种豆规范才能种豆哦~");
                    return;
                }

                // Disable to betting button, enable it once bet error occurred
                BetBtn.IsEnabled = false;

                if (BetVM == null || BetVM.WalletInfo == null || BetVM.RemainBeanInfo == null)
                {
                    ShowMessageBox("数据请求异常，请稍后重试！");
                    BetBtn.IsEnabled = true;
                    return;
                }

                // Get the present bet data
                LocalGambleInfo GambleData = GambleViewModel.Instance.GetGambleInfoByUnitID(this.GambleUnitId);
                if (GambleData == null)
                {
                    ShowMessageBox("未能找到种豆信息，请稍后重试！");
                    BetBtn.IsEnabled = true;
                    return;
                }

                // Only when the bet state is under processing, then jump to the next step
                if (GambleData.GambleState != 1)
                {
                    BetBtn.IsEnabled = true;
                    ShowMessageBox("该场种豆已处于暂停或者结束状态，不能种豆！");
                    return;
                }

                // Judge if input '0' or empty
                string BetSilverCountStr = SilverTBox.Text.Trim();
                if (BetSilverCountStr.Length == 0)
                {
                    BetBtn.IsEnabled = true;
                    ShowMessageBox("种豆数为空，请重新输入！");
                    SilverTBox.Focus();
                    return;
                }

                // Get the point of the bet window's left top
                Point locationPoint = new Point(this.Left, this.Top);

                // The text box accepts Int64, so values above Int32.MaxValue are rejected here and
                // the button is re-enabled.
                int iSilverCount;
                if (!int.TryParse(BetSilverCountStr, out iSilverCount))
                {
                    BetBtn.IsEnabled = true;
                    ShowMessageBox("种豆数超出范围，请重新输入！");
                    SilverTBox.Focus();
                    return;
                }
                // Judge if silver is not enough
                if (iSilverCount > BetVM.WalletInfo.lItemWhiteBeanCount)
                {
                    if (TipWnd != null)
                    {
                        TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, "您的豆子余额不足", true, locationPoint);
                    }
                    BetBtn.IsEnabled = true;
                    return;
                }


                if (!GambleViewModel.Instance.IsBetExisted(GambleUnitId))
                {
                    if (TipWnd != null)
                    {
                        TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, "当前没有开种豆！", false, locationPoint);
                    }
                    BetBtn.IsEnabled = true;
                    return;
                }

                // Unlike the checks above, this call has no null test on TipWnd, so it relies on
                // Window_Loaded having created it.
                TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, "等待种豆结果...", false, locationPoint);
                // The button stays disabled until OnBuyBetAction runs, which guards against
                // submitting the same stake twice while the request is in flight.
                BetVM.ReqBuyBetAsync(GambleUnitId, BetUnitOdds, iSilverCount);
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }
        }


        /// <summary>
        /// Receives and handles the buy bet response.
        /// </summary>
        /// <param name="rsp">The buy bet response.</param>
        private void OnBuyBetAction(BuyBetRsp rsp)
        {
            try
            {
                // If the bet window is not showing, ignore them
                if (!this.IsVisible)
                {
                    BetBtn.IsEnabled = true;
                    return;
                }

                // (Re)Get bet data, anyway once response returned
                BetVM?.ReqWalletInfoAsync();
                Point locationPoint = new Point(this.Left, this.Top);

                // A null response is treated as a transport or decode failure rather than a server
                // code.
                if (rsp == null) // Bet error occured, so tip the user the bet is failed
                {
                    if (TipWnd != null)
                    {
                        TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, "种豆失败", false, locationPoint);
                    }
                    BetBtn.IsEnabled = true;
                    return;
                }
                else
                {
                    // Any code other than 0 leaves BetUnitOdds unchanged, so the button is
                    // re-enabled below as long as the odds stay non-zero.
                    switch (rsp.iCode)
                    {
                        case 0:
                            // A code of 0 with nothing exchanged means the odds moved before
                            // anything was placed. The new odds are adopted and the user must
                            // confirm again at the new rate.
                            if (rsp.iSuccessExchangeAmount == 0)
                            {
                                // Put the odds changed upper prompt
                                if (TipWnd != null)
                                {
                                    string sMsg = "您所选种豆比率发生变化！";
                                    TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, sMsg, false, locationPoint);
                                }
                                // From here on, any later stake uses the server's next odds rather
                                // than the odds the window was opened with.
                                BetUnitOdds = rsp.iNestBestOdds;
                                this.SilverTBox_TextChanged(this.SilverTBox, null);
                                // Change the bet button content
                                this.BetBtn.Content = "接受并种豆";
                            }
                            else if (rsp.iFailedExchangeAmount != 0)
                            {
                                // Put the partly succeeded upper prompt
                                if (TipWnd != null)
                                {
                                    string sMsg = SetOddsNoEnoughNoteConent(rsp);
                                    TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, sMsg, false, locationPoint);
                                }
                                BetUnitOdds = rsp.iNestBestOdds;
                                // Set the bet button name to be "确认种豆" or "接受并种豆"
                                this.BetBtn.Content = (BetUnitOdds == 0 ? "确认种豆" : "接受并种豆");
                                // Setting Text raises TextChanged, so the profit label is
                                // recomputed for the remainder at the new odds.
                                SilverTBox.Text = rsp.iFailedExchangeAmount.ToString();
                            }
                            else
                            {
                                // Put the success upper prompt
                                if (TipWnd != null)
                                {
                                    string sMsg = "种豆成功，谢谢您的参与！";
                                    TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Success, sMsg, false, locationPoint);
                                }
                                BetUnitOdds = rsp.iNestBestOdds;
                                // Set the bet button name to be "确认种豆"
                                this.BetBtn.Content = "确认种豆";
                                // Clear the silver text
                                SilverTBox.Text = "";
                            }
                            break;
                        case 13:
                            // Put the bet failure upper prompt while server error occurred
                            if (TipWnd != null)
                            {
                                string sMsg = "种豆失败";
                                TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, sMsg, false, locationPoint);
                            }
                            break;
                        case 12:
                            // Put the silver not enough upper prompt while silver is not enough
                            if (TipWnd != null)
                            {
                                string sMsg = "您的豆子余额不足";
                                TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, sMsg, true, locationPoint);
                            }
                            break;
                        case 30003:
                            // Pop the message which says that current user is in the black list
                            string message = "对不起，你已被列入黑名单，请联系客服。";
                            ShowMessageBox(message);
                            break;
                        case 10009:
                        case 10010:
                            // Both limit codes are handled by ShowOperationCodeMsg, which picks
                            // the text from the same code.
                            ShowOperationCodeMsg(rsp);
                            break;
                        case 925:
                            if (TipWnd != null)
                            {
                                // The server message is preferred, and the fixed text is used only
                                // when it is null or empty.
                                String tipMsg = rsp?.sMsg;
                                if (string.IsNullOrEmpty(tipMsg))
                                {
                                    tipMsg = "种豆失败，请稍后再试！";
                                }
                                TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, tipMsg, false, locationPoint);
                            }
                            break;
                        default:
                            if (TipWnd != null)
                            {
                                String tipMsg = rsp?.sMsg;
                                if (string.IsNullOrEmpty(tipMsg))
                                {
                                    tipMsg = "种豆失败...";
                                }
                                TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, tipMsg, false, locationPoint);
                            }
                            break;
                    }
                }

                // Re-Get remain silver count
                if (BetVM != null)
                {
                    // The remaining pool is re-queried with the possibly updated odds, so the All
                    // button uses fresh limits.
                    BetVM.ReqRemainBeansNumAsync(GambleUnitId, BetUnitOdds);
                }

                // Enable the betting button for next user bet only in under the normal state
                BetBtn.IsEnabled = (BetUnitOdds != 0);
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }

        }


        /// <summary>
        /// Restrict the input of TextBox for only integral number
        /// </summary>
        private void SilverTBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The KeyValue has the integral number and left/right button the keyboard send,
                // and Back, Delete; digits pressed together with Shift are rejected
                if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                    (e.Key >= Key.D0 && e.Key <= Key.D9
                       && !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift)) ||
                    e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left || e.Key == Key.Right)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }
        }


        private void ShowMessageBox(string tip)
        {
            try
            {
                // Null or empty text opens no dialog.
                if (tip == null || tip.Length == 0)
                {
                    return;
                }

                // Pop the message
                MsgBoxOption msgOption = new MsgBoxOption();
                msgOption.MsgText = tip;
                msgOption.CancelVisible = false;
                MsgBoxService.ShowAsync(msgOption);
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }
        }
        /// <summary>
        /// Builds the partial-fill text. Odds are carried in tenths, so 25 is shown as 1:2.5.
        /// </summary>
        private string SetOddsNoEnoughNoteConent(BuyBetRsp BetInfo)
        {
            try
            {
                // Return empty if bet info is null
                if (BetInfo == null)
                {
                    return "";
                }

                // Convert bet info to detailed tips
                if (BetInfo.iNestBestOdds != 0)
                {
                    return string.Format("您的{0}银豆已按照1:{1}种豆，剩余的{2}银豆是否按照1:{3}种豆？",
                        BetInfo.iSuccessExchangeAmount, BetInfo.iBetOdds / (double)10,
                        BetInfo.iFailedExchangeAmount, BetInfo.iNestBestOdds / (double)10);
                }
                else
                {
                    return string.Format("您的{0}银豆已按照1:{1}种豆，剩余的{2}银豆由于豆池不够已经退回！",
                        BetInfo.iSuccessExchangeAmount, BetInfo.iBetOdds / (double)10, BetInfo.iFailedExchangeAmount);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Show tip content depending on iCode
        /// </summary>
        /// <param name="rsp"></param>
        private void ShowOperationCodeMsg(BuyBetRsp rsp)
        {
            try
            {
                int code = rsp.iCode;
                string TipText = string.Empty;
                // switch code, set tip content 
                switch (code)
                {
                    case 10009:
                        TipText = "超过每次种豆上限";
                        break;
                    case 10010:
                        TipText = "今日种豆次数已达上限";
                        break;
                }
                // Any code without a mapped text shows nothing. The noble lookup only runs for
                // 10009 and 10010.
                if (TipText.Length > 0)
                {
                    // These locals are captured by the callback, so their values change only after
                    // the asynchronous reply arrives.
                    int nobleLvl = 0;
                    int nobleState = 1; // 默认不是贵族
                    try
                    {
                        ZENTERIX.NobleInfoReq nobleInfoReq = new ZENTERIX.NobleInfoReq();
                        nobleInfoReq.tUserId = FXService.Instance.UserId(true);
                        nobleInfoReq.lUid = nobleInfoReq.tUserId.lUid;
                        TafReq getCurNobleReq = new TafReq();
                        getCurNobleReq.reqPack = WupHelper.MakeupPacket(nobleInfoReq, "NobleServer", "GetNobleInfo");
                        // The toast is shown inside the callback even when the lookup fails, so
                        // the user always sees the limit text once the request completes. The
                        // noble level and state fetched here are not used by the message.
                        getCurNobleReq.OnCallRsp += new Action<TafRsp>((TafRsp pack) =>
                        {
                            try
                            {
                                if (pack == null || pack.rspPack == null)
                                {
                                    string strMsg = "noble info rsp is null! ";
                                    if (pack != null)
                                    {
                                        strMsg = string.Format("noble info rsp parm error! , retCode:{0}", pack.retCode);
                                    }
                                    LogHelper.LogError(strMsg);
                                    return;
                                }

                                ZENTERIX.NobleInfoRsp nobleRsp = WupHelper.PacketToResp<ZENTERIX.NobleInfoRsp>(pack.rspPack);
                                if (nobleRsp == null || nobleRsp.tInfo == null)
                                {
                                    LogHelper.LogError("rsp error!");
                                    return;
                                }

                                nobleLvl = nobleRsp.tInfo.iNobleLevel;
                                nobleState = nobleRsp.tInfo.iNobleStatus;
                            }
                            catch(Exception e)
                            {
                                LogHelper.LogError(e.Message);
                            }
                            // 显示toast
                            if (!string.IsNullOrEmpty(TipText))
                            {
                                MsgBoxService.ShowAsync(new MsgBoxOption
                                {
                                    MsgText = TipText,
                                    OkContent = "我知道了",
                                    CancelVisible = false,
                                });
                            }
                        });
                        NetService.Instance.Req(getCurNobleReq);
                    }
                    catch(Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }
        }


        /// <summary>
        /// Quickly put 100 into the TextBox
        /// </summary>
        private void FirstBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SilverTBox.Text = "100";
                LogUtils.Log(LogModule, "first btn clicked");
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }
        }


        /// <summary>
        /// Quickly put 500 into the TextBox
        /// </summary>
        private void SecondBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SilverTBox.Text = "500";
                LogUtils.Log(LogModule, "second btn clicked");
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }
        }


        /// <summary>
        /// Quickly put 5000 into the TextBox
        /// </summary>
        private void ThirdBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SilverTBox.Text = "5000";
                LogUtils.Log(LogModule, "third btn clicked");
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }
        }


        /// <summary>
        /// Directly put the balance (WalletInfo.lItemWhiteBeanCount) and 
        /// the remain silver count (RemainBeanInfo.lBetRemainNum) into the TextBox
        /// </summary>
        private void AllBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (BetVM == null || BetVM.WalletInfo == null || BetVM.RemainBeanInfo == null)
                {
                    LogUtils.Log(LogModule, "bet vm is invaild");
                    return;
                }

                WelriTo.ReportEvent("Click/Audience/LiveRoom/Quiz/Bohnanza/All-in", "");

                // Get the least value of the balance (WalletInfo.lItemWhiteBeanCount) 
                // and the remain (RemainBeanInfo.lBetRemainNum), sometimes remain is less than zero, 
                // so filter it out
                long MinSilver = Math.Min(BetVM.WalletInfo.lItemWhiteBeanCount, BetVM.RemainBeanInfo.lBetRemainNum);
                // lBetRemainNum can be negative. In that case, or with a negative balance, the box
                // is left as it was.
                if (MinSilver >= 0)
                {
                    SilverTBox.Text = MinSilver.ToString();
                }

                LogUtils.Log(LogModule, "one thousand btn clicked");
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }
        }

        /// <summary>
        /// Suppresses the default context menu, so Paste is not offered by right-click.
        /// </summary>
        private void SilverTBox_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);

            }
        }


        /// <summary>
        /// Constant member
        /// </summary>
        private const string LogModule = "ExtraBoxs.GambleView";

        /// <summary>
        /// Indicate the game unit name
        /// </summary>
        private string GambleUnitName = "";


        /// <summary>
        /// The view model of the bet window
        /// </summary>
        private BetViewModel BetVM;
        /// <summary>
        /// The bet unit id
        /// </summary>
        private int GambleUnitId;
        /// <summary>
        ///  The bet odds of the unit
        /// </summary>
        private int BetUnitOdds ;
        /// <summary>
        /// The tip window
        /// </summary>
        private BetTipWindow TipWnd;
    }
}
