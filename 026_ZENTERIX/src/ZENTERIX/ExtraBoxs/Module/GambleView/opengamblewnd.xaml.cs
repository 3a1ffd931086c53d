/*
 * Drives a window where the user opens a bet on one of two sides of a gamble. Init stores the
 * gamble and the preselected side, and Window_Loaded fills the controls, asks the view model for
 * wallet data and creates the owned tip window. Typing in the odds or amount box recomputes the
 * estimated win. The OK click checks agreement, gamble state, side, odds and amount before asking
 * the view model to send the bet. The view model's BetRspAct event brings the reply to
 * OnBetAction, which re-enables the button, refreshes the wallet and picks a tip by result code.
 */
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using BelvaTra.UI.Controls.Buttons;
using Zenterix.ExtraBoxs.Module.GambleView.Model;
using Zenterix.ExtraBoxs.Module.GambleView.ViewModel;
using System;
using System.Windows;
using Wup;

namespace Zenterix.ExtraBoxs.Module.GambleView
{
    public partial class OpenGambleWnd : Window
    {
        //数据
        private LocalGambleInfo gambleInfo = null;
        /// <summary>
        /// This is the data context. It sends the bet and wallet requests and raises BetRspAct with
        /// each bet reply.
        /// </summary>
        private OpenGambleViewModel vm = null;

        //提示窗口
        private BetTipWindow TipWnd = null;

        //默认选择的下注方
        private int SelUnit = 0;

        //构造函数
        public OpenGambleWnd()
        {
            InitializeComponent();

            this.vm = new OpenGambleViewModel();
            this.DataContext = this.vm;

            // Subscribing here routes every bet reply from this view model to OnBetAction.
            this.vm.BetRspAct += this.OnBetAction;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="info"></param>
        public void Init(LocalGambleInfo info, int unit)
        {
            // Must run before the window loads, since Window_Loaded reads both values; unit 1
            // preselects side B and any other value preselects side A.
            try
            {
                this.gambleInfo = info;
                this.SelUnit = unit;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        #region 基础操作
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without gamble info the title and radio labels are left unchanged, but a side is
                // still checked and wallet data is still requested.
                if (this.gambleInfo != null)
                {
                    TopicTb.Text = this.gambleInfo.GambleName;
                    this.UnitARadio.Content = this.gambleInfo.UnitAName as string;
                    this.UnitBRadio.Content = this.gambleInfo.UnitBName as string;
                }
                
                if (this.SelUnit == 1)
                {
                    this.UnitBRadio.IsChecked = true;
                }
                else
                {
                    this.UnitARadio.IsChecked = true;
                }
                // IsBetAmountValid checks the amount against the wallet data requested here; while
                // WalletInfo is still null the bet is refused with a retry tip.
                this.vm?.ReqWalletInfo();

                // The tip window is created on each load and owned by this window; OnBetAction
                // shows result tips in it and skips them while it is null.
                this.TipWnd = new BetTipWindow();
                this.TipWnd.Owner = this;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        //关闭窗口
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();

                //激活主界面
                Application.Current.MainWindow.Activate();
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        //比率文本改变，更新能赢的豆子
        private void OddsTb_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Both boxes recompute on every text change, so the shown win follows each accepted
            // keystroke.
            this.UpdateWinTB();
        }

        //下注文本改变，更新能赢的豆子
        private void AmountTb_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.UpdateWinTB();
        }

        //更新能赢的豆子
        private void UpdateWinTB()
        {
            try
            {
                // The estimated win is amount / odds × (100 − percent) / 100. For example, amount
                // 10000, odds 2 and percent 5 give 10000 / 2 × 0.95 = 4750. Blank, unparsable or
                // non-positive odds or amount show 0 instead.
                double odds = 0;
                string sOdds = this.OddsTb.Text.Trim();
                if (string.IsNullOrEmpty(sOdds) || !double.TryParse(sOdds, out odds) || odds <= 0)
                {
                    this.WinTB.Text = "0";
                    return;
                }
                int amount = 0;
                string sAmount = this.AmountTb.Text.Trim();
                if (string.IsNullOrEmpty(sAmount) || !int.TryParse(sAmount, out amount) || amount <= 0)
                {
                    this.WinTB.Text = "0";
                    return;
                }

                // The cut percentage is read from the shared GambleViewModel instance on each
                // recompute, so a changed value shows on the next edit.
                double percent = GambleViewModel.Instance.percent;
                if (percent < 0 || percent > 100)
                {
                    percent = 0;  //不能抽成，兜底
                }
                double percentWin = (double)(100 - percent) / 100.0;
                // Casting to long truncates toward zero, so amount 10000 at odds 3 with no cut
                // gives 3333.33 and shows 3333.
                long winvalue = (long)((int)amount / odds * percentWin);
                this.WinTB.Text = winvalue.ToString();
            }
            catch(Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        #endregion

        #region 开种

        //开始下注
        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in a fixed order and the first failure shows its tip and stops, so only
            // one problem is reported per click.
            try
            {
                //验证种豆规范
                if (this.ProtocolCbx.IsChecked == false)
                {
                    this.ShowTip("必须同意星河种豆规范才能开种哦~");
                    return;
                }

                if (this.gambleInfo == null)
                {
                    return;
                }

                // From here the button stays disabled. Each failing check below turns it back on;
                // on success it stays off until OnBetAction handles the reply, which blocks a
                // second click while a bet is pending.
                this.BetBtn.IsEnabled = false;

                // The gamble is looked up again by id in the shared GambleViewModel, so the state
                // check uses its current entry rather than the copy given to Init.
                LocalGambleInfo gamble = GambleViewModel.Instance.GetGambleInfoByID(this.gambleInfo.GambleId);
                if (gamble == null)
                {
                    this.BetBtn.IsEnabled = true;
                    this.ShowTip("未能找到种豆信息，请稍后重试！");
                    return;
                }

                //验证种豆状态
                if (gamble.GambleState != 1)
                {
                    // Only state 1 lets the bet go on; any other state shows the paused-or-ended
                    // tip.
                    this.BetBtn.IsEnabled = true;
                    this.ShowTip("该场种豆已处于暂停或者结束状态，不能开种！");
                    return;
                }

                //验证选择
                int betlParam;
                bool? check = this.UnitARadio.IsChecked;
                if (check == true)
                {
                    betlParam = this.gambleInfo.UnitBId;
                }
                else
                {
                    betlParam = this.gambleInfo.UnitAId;
                }

                // A side id of zero or below counts as no side chosen.
                if (betlParam <= 0)
                {
                    this.BetBtn.IsEnabled = true;
                    this.ShowTip("你没选择押胜方，请重新选择！");
                    return;
                }

                //验证比率
                double odds = 0;
                // IsOddsValid and IsBetAmountValid show their own tips, so these branches only
                // re-enable the button.
                if (!this.IsOddsValid(out odds))
                {
                    this.BetBtn.IsEnabled = true;
                    return;
                }

                //验证下注金额
                int amount = 0;
                // Once both checks pass, the bet is sent with odds scaled to tenths and truncated,
                // so 2.5 becomes 25 and 2.55 also becomes 25.
                if (!this.IsBetAmountValid(out amount))
                {
                    this.BetBtn.IsEnabled = true;
                    return;
                }

                //请求下注
                this.vm?.ReqBet(amount, (int)((odds * 10)), betlParam, 1);
            }
            catch(Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        //验证下注比率是否符合要求 [0.1 - 9.9]
        private bool IsOddsValid(out double odds)
        {
            // The out value starts at 0 and is reset to 0 when parsing fails, so callers never get
            // a partly parsed value.
            odds = 0;
            try
            {
                string sOdds = this.OddsTb.Text.Trim();
                if (string.IsNullOrEmpty(sOdds))
                {
                    this.ShowTip("请输入比率！");
                    return false;
                }
                if (!double.TryParse(sOdds, out odds))
                {
                    odds = 0;
                    this.ShowTip("比率不在0.1到9.9范围内，请重新输入！");
                    return false;
                }

                // The range is inclusive: 0.1 and 9.9 pass, while 0.09 and 10 are refused. A parse
                // failure shows the same range tip.
                if (odds < 0.1 || odds > 9.9)
                {
                    this.ShowTip("比率不在0.1到9.9范围内，请重新输入！");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
            // Reached only after an exception has been logged, which counts as invalid.
            return false;
        }

        //验证下注豆子是否符合要求
        private bool IsBetAmountValid(out int amount)
        {
            // The out value stays or returns to 0 on every failure, and only a fully valid amount
            // is handed back to OkBtn_Click.
            amount = 0;
            try
            {
                string sAmount = this.AmountTb.Text.Trim();
                if (string.IsNullOrEmpty(sAmount))
                {
                    this.ShowTip("请输入豆子！");
                    return false;
                }
                // The text input rules allow at most 8 digits, so parsing fails only on unexpected
                // text, which gets the minimum-amount tip.
                if (!int.TryParse(sAmount, out amount))
                {
                    amount = 0;
                    this.ShowTip("开种豆子不少于10000，请重新输入！");
                    return false;
                }
                // The minimum is 10000, so 9999 is refused and 10000 passes this check.
                if (amount < 10000)
                {
                    this.ShowTip("开种豆子不少于10000，请重新输入！");
                    return false;
                }

                //验证余额
                if (this.vm == null || this.vm.WalletInfo == null)
                {
                    // Wallet data comes from ReqWalletInfo on load and after each reply; until it
                    // is set, no bet passes this step.
                    this.ShowTip("数据请求异常，请稍后重试！");
                    return false;
                }
            
                // An amount equal to the balance passes; with a balance of 10000, 10000 is
                // accepted and 10001 is refused.
                if (amount > this.vm.WalletInfo.lItemWhiteBeanCount)
                {
                    this.ShowTip("输入豆子高于你的账户余额值，请重新输入！");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
            return false;
        }

        //显示提示
        private void ShowTip(string tipText)
        {
            try
            {
                // Validation failures and the blacklist result go through here as a box showing
                // only the confirm button.
                MsgBoxOption opt = new MsgBoxOption()
                {
                    MsgText = tipText,
                    CancelVisible = false
                };
                MsgBoxService.ShowSync(opt);
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        #endregion

        #region 下注响应

        //开始下注 响应
        private void OnBetAction(ZENTERIX.BetRsp rsp)
        {
            try
            {
                // The button is re-enabled whatever the result. The wallet is then refreshed so
                // the next amount check sees the balance after this bet.
                this.BetBtn.IsEnabled = true;

                this.vm?.ReqWalletInfo();

                // The tip window is positioned from this window's top-left corner.
                Point winPoint = new Point(this.Left, this.Top); //弹窗位置

                switch (rsp.iCode)
                {
                    // Code 0 is success and shows the success icon; every other branch uses the
                    // tip icon or a message box.
                    case 0:
                        {
                            if (this.TipWnd != null)
                            {
                                string msg = "开启种豆成功，个人可开启多个种豆！";
                                this.TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Success, msg, false, winPoint);
                            }
                        }
                        break;
                    case 22:
                        if (this.TipWnd != null)
                        {
                            string msg = "种豆系统正在维护中，请稍后重试！";
                            this.TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, msg, false, winPoint);
                        }
                        break;
                    // The blacklist result goes through the message box rather than the tip
                    // window, so it shows even when TipWnd is null.
                    case 30003:
                        {
                            string msg = "对不起，你已被列入黑名单，请联系客服。";
                            this.ShowTip(msg);
                        }
                        break;
                    case 925:
                        if (this.TipWnd != null)
                        {
                            // The server's own text is preferred, with a fixed fallback when it is
                            // null or empty.
                            string msg = rsp?.sMsg;
                            if (string.IsNullOrEmpty(msg))
                            {
                                msg = "开种失败,请稍后再试！";
                            }
                            this.TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, msg, false, winPoint);
                        }
                        break;
                    // The three limit codes go to ShowOperationCodeMsg, which maps each to a fixed
                    // text.
                    case 10013:
                        {
                            //次数已达上限
                            this.ShowOperationCodeMsg(rsp);
                        }
                        break;
                    case 10011:
                        {
                            //超过每次开盘豆子上限
                            this.ShowOperationCodeMsg(rsp);
                        }
                        break;
                    case 10012:
                        {
                            //超过今日开盘豆子上限
                            this.ShowOperationCodeMsg(rsp);
                        }
                        break;
                    default:
                        {
                            // Any code not listed shows the server's message, or a generic failure
                            // text when that is empty.
                            if (this.TipWnd != null)
                            {
                                string msg = rsp?.sMsg;
                                if (string.IsNullOrEmpty(msg))
                                {
                                    msg = "开启种豆失败...";
                                }
                                this.TipWnd.ShowByTipMode(BetTipViewModel.BetTipIcon.Tip, msg, false, winPoint);
                            }
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        //操作码弹窗
        private void ShowOperationCodeMsg(ZENTERIX.BetRsp rsp)
        {
            try
            {
                int betCode = rsp.iCode;
                // tipText stays empty for any other code, and then nothing is requested or shown.
                string tipText = string.Empty;

                switch (betCode)
                {
                    //操作码
                    case 10013: //今日开盘次数已达上限
                        tipText = "今日开盘次数已达上限";
                        break;
                    case 10011://超过每次开盘豆子上限
                        tipText = "超过每次开盘豆子上限";
                        break;
                    case 10012://超过今日开盘豆子上限
                        tipText = "超过今日开盘豆子上限";
                        break;
                }

                if (tipText.Length > 0)
                {
                    int nobleLvl = 0;
                    int nobleState = 1; //默认未开通

                    try
                    {
                        // Builds a noble info request for the current user, packs it for
                        // NobleServer's GetNobleInfo and sends it through NetService.
                        ZENTERIX.NobleInfoReq req = new ZENTERIX.NobleInfoReq();
                        req.tUserId = FXService.Instance.UserId();
                        req.lUid = req.tUserId.lUid;

                        var pack = new TafReq();
                        pack.reqPack = WupHelper.MakeupPacket<ZENTERIX.NobleInfoReq>(req, "NobleServer", "GetNobleInfo");
                        // The limit message is shown inside the reply callback, so it appears only
                        // after a reply arrives. It shows whether or not the reply parsed, because
                        // parse errors are caught and logged before the box is built.
                        pack.OnCallRsp += (TafRsp) =>
                        {
                            try
                            {
                                if (TafRsp == null || TafRsp.rspPack == null)
                                {
                                    string nobleRspLog = "noble info rsp is null! ";
                                    if (TafRsp != null)
                                    {
                                        nobleRspLog = string.Format("noble info rsp parm error! , retCode:{0}", TafRsp.retCode);
                                    }
                                    LogHelper.LogError(nobleRspLog);
                                }
                                else
                                {
                                    var nobleRsp = WupHelper.PacketToResp<ZENTERIX.NobleInfoRsp>(TafRsp.rspPack);
                                    if (nobleRsp == null || nobleRsp.tInfo == null)
                                    {
                                        LogHelper.LogError("rsp error!");
                                    }
                                    else
                                    {
                                        nobleLvl = nobleRsp.tInfo.iNobleLevel;
                                        nobleState = nobleRsp.tInfo.iNobleStatus;
                                    }
                                }
                            }
                            catch (Exception netEx)
                            {
                                LogHelper.LogError(netEx.Message);
                            }

                            if (!string.IsNullOrEmpty(tipText))
                            {
                                MsgBoxOption opt = new MsgBoxOption()
                                {
                                    MsgText = tipText,
                                    OkContent = "我知道了",
                                    CancelVisible = false
                                };
                                MsgBoxService.ShowAsync(opt);
                            }
                        };

                        NetService.Instance.Req(pack);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }
                
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        #endregion

        #region 微端一系列限制输入操作
        private void AmountTb_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Allows top-row digits only without Shift, keypad digits, Backspace, Delete and
                // the left and right arrows. Any other key is marked handled so the text box does
                // not act on it.
                if ((e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9 && (!System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) && !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift))) ||
                    (e.Key >= System.Windows.Input.Key.NumPad0 && e.Key <= System.Windows.Input.Key.NumPad9) ||
                    e.Key == System.Windows.Input.Key.Back ||
                    e.Key == System.Windows.Input.Key.Delete ||
                    e.Key == System.Windows.Input.Key.Left ||
                    e.Key == System.Windows.Input.Key.Right)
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
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        private void AmountTb_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            try
            {
                System.Windows.Controls.TextBox thisTxt = sender as System.Windows.Controls.TextBox;
                if (thisTxt == null)
                {
                    return;
                }
                // x is the selected length to replace, or 0 if caret plus selection would run past
                // the end of the text, which keeps Remove within range.
                int x = thisTxt.Text.Length >= thisTxt.CaretIndex + thisTxt.SelectionLength ? thisTxt.SelectionLength : 0;
                // The text as it would be after this input must be 1 to 8 digits with no leading
                // zero, so the largest amount is 99999999. For example, "12" plus "3" gives "123"
                // and passes, while typing "0" into an empty box gives "0" and is refused.
                if (!System.Text.RegularExpressions.Regex.IsMatch((thisTxt.Text.Remove(thisTxt.CaretIndex, x).Insert(thisTxt.CaretIndex, e.Text)), @"^[1-9][0-9]{0,7}$"))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        private void OddsTb_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Allows the same keys as the amount box plus the keypad decimal and an unshifted
                // period. Several points can be typed, and such text then fails the parse in
                // IsOddsValid.
                if ((e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9 &&
                    !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) && !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift))
                    || (e.Key >= System.Windows.Input.Key.NumPad0 && e.Key <= System.Windows.Input.Key.NumPad9)
                    || e.Key == System.Windows.Input.Key.Decimal
                    || (e.Key == System.Windows.Input.Key.OemPeriod && !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) && !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift))
                    || e.Key == System.Windows.Input.Key.Back 
                    || e.Key == System.Windows.Input.Key.Delete 
                    || e.Key == System.Windows.Input.Key.Left 
                    || e.Key == System.Windows.Input.Key.Right)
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
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        private void OddsTb_PreviewMouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Handling the right-button release keeps the text box's context menu from
                // opening, so paste cannot come in through it.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        private void AmountTb_PreviewMouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Same as the odds box, so the amount box's context menu does not open either.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        #endregion
    }
}
