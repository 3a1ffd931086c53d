/*
 * Runs a WPF dialog in which the user opens a bean bet on one of two units of a gamble. The caller
 * hands over the gamble and a preselected unit through Init before the window loads; Window_Loaded
 * then fills the labels and asks the view model for wallet data, and the two text boxes keep a
 * live estimate of the return. OkBtn_Click checks agreement, the current gamble state, the unit,
 * the multiplier and the amount, then calls vm.ReqBet with the bet button disabled. The view model
 * reports the outcome through BetRspAct to OnBetAction, which re-enables the button, refreshes the
 * wallet and shows the tip window or a message box posted over CommImpl.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus;
using Zenterix.WatchFrame.GambleView.Model;
using Zenterix.WatchFrame.GambleView.ViewModel;
using MsgBus;

namespace Zenterix.WatchFrame.GambleView
{
    /// <summary>
    /// OpenGambleWnd.xaml 的交互逻辑
    /// </summary>
    public partial class OpenGambleWnd : Window
    {
        /// <summary>
        /// Set only by Init; while it is null the labels keep their XAML content and OkBtn_Click
        /// returns without doing anything.
        /// </summary>
        private LocalGambleInfo gambleInfo;
        private OpenGambleViewModel vm;
        private BetTipWindow TipWnd;
        /// <summary>
        /// Compared against EUnitName.UnitB in Window_Loaded; any other value, including the
        /// default 0, selects unit A.
        /// </summary>
        private int SelUnit;

        public OpenGambleWnd()
        {
            InitializeComponent();
            vm = new OpenGambleViewModel();
            DataContext = vm;
            // The view model raises BetRspAct with a result code after a ReqBet; OnBetAction
            // handles it.
            vm.BetRspAct += OnBetAction;
        }

        /// <summary>
        /// 初始化界面上的种豆信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="unit"></param>
        public void Init(LocalGambleInfo info, int unit)
        {
            // Only stores its arguments, so it must be called before the window is shown for
            // Window_Loaded to see them.
            try
            {
                this.gambleInfo = info;
                this.SelUnit = unit;
            }
            catch (Exception)
            {
                //排除异常
            }
        }

        /// <summary>
        /// 加载即显示时设置各个界面数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null != gambleInfo)
                {
                    TopicTb.Text = gambleInfo.GambleName;
                    UnitARadio.Content = gambleInfo.UnitAName;
                    UnitBRadio.Content = gambleInfo.UnitBName;
                }
                // Checking one radio button is what decides the unit later read in OkBtn_Click.
                if (SelUnit == (int) EUnitName.UnitB)
                {
                    UnitBRadio.IsChecked = true;
                }
                else
                {
                    UnitARadio.IsChecked = true;
                }
                // Fills vm.WalletInfo, which IsBetAmountValid needs; until it arrives every bet is
                // refused with a request-error tip.
                vm?.ReqWalletInfo();
                // Created once per dialog and owned by it, so OnBetAction can reuse it for each
                // bet result.
                TipWnd = new BetTipWindow {Owner = this};
            }
            catch (Exception)
            {
                //排除异常
            }
        }

        /// <summary>
        /// 关闭界面ENG
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
                // Hands focus back to the main window once this dialog is gone.
                Application.Current.MainWindow.Activate();
            }
            catch (Exception)
            {
                //排除异常
            }
        }

        //
        // 限红值变化
        //
        private void OddsTb_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // 根据限红值估计获取的豆子数
                UpdateWinTB();
            }
            catch (Exception)
            {
                //排除异常
            }
        }

        //
        // 投注金额变化
        //
        private void AmountTb_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // 根据输入金额估算获取的豆子数
                UpdateWinTB();
            }
            catch (Exception)
            {
                //排除异常
            }
        }

        /// <summary>
        /// Shows 0 whenever either box is empty, unparsable or not positive; otherwise the estimate
        /// is amount / odds scaled by the house percent.
        /// </summary>
        private void UpdateWinTB()
        {
            try
            {
                var odds = 0.0;
                var oddsText = OddsTb.Text.Trim();
                if (string.IsNullOrEmpty(oddsText)
                    || !double.TryParse(oddsText, out odds)
                    || odds <= 0)
                {
                    WinTB.Text = "0";
                    return;
                }

                var amount = 0;
                var amountText = AmountTb.Text.Trim();
                if (string.IsNullOrEmpty(amountText)
                    || !int.TryParse(amountText, out amount)
                    || amount <= 0)
                {
                    WinTB.Text = "0";
                    return;
                }


                // The percent is taken from the shared GambleViewModel, and any value outside
                // 0–100 is treated as 0.
                var percent = GambleViewModel.Instance().percent;
                if (percent < 0 || percent > 100)
                {
                    percent = 0;
                }

                // Example: percent 5 gives rate 0.95; amount 20000 with odds 2 then yields 20000 /
                // 2 * 0.95 = 9500, and the long cast drops any fraction.
                var rate = (double)(100 - percent) / 100;

                var betResult = (long)(amount / odds * rate);
                WinTB.Text = betResult.ToString();
            }
            catch (Exception)
            {
                //排除异常
            }
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Checked first, before anything is disabled, so the user only has to tick the box
                // and press again.
                if (ProtocolCbx.IsChecked == false)
                {
                    ShowTip("必须同意星河种豆规范才能开种哦~");
                    return;
                }

                if (null == gambleInfo)
                {
                    return;
                }
                //检测是否可以下注：包括种豆状态、赔率是否变更、账户剩余额是否够等
                BetBtn.IsEnabled = false;

                // The gamble is looked up again by ID so that the state check uses the shared
                // model's current data rather than the copy passed to Init.
                var info = GambleViewModel.Instance().GetGambleInfoByID(gambleInfo.GambleId);
                if (null == info)
                {
                    BetBtn.IsEnabled = true;
                    ShowTip("未能找到种豆信息，请稍后重试！");
                    return;
                }

                if (info.GambleState != (int) EGambleState.GambleIn)
                {
                    BetBtn.IsEnabled = true;
                    ShowTip("该场种豆已处于暂停或者结束状态，不能开种！");
                    return;
                }

                //下注方确认
                var betUnit = gambleInfo.UnitAId;
                // betUnit starts as UnitAId and is switched to UnitBId only when the unit A radio
                // button is checked.
                if (UnitARadio.IsChecked == true)
                {
                    betUnit = gambleInfo.UnitBId;
                }
                // A unit ID of zero or below means the gamble has no usable ID for that side.
                if (betUnit <= 0)
                {
                    BetBtn.IsEnabled = true;
                    ShowTip("你没选择押胜方，请重新选择！");
                    return;
                }

                //点投注限额
                var bettingOdds = 0.0; //限红值
                // IsOddsValid and IsBetAmountValid show their own tips, so only the button is
                // restored here.
                if (!IsOddsValid(out bettingOdds))
                {
                    BetBtn.IsEnabled = true;
                    return;
                }

                //投注金额
                var amount = 0;
                if (!IsBetAmountValid(out amount))
                {
                    BetBtn.IsEnabled = true;
                    return;
                }

                // The multiplier is sent scaled by ten as an int, so 1.5 becomes 15; the cast
                // truncates, so 2.35 is sent as 23.
                vm?.ReqBet(amount, (int) (bettingOdds * 10), betUnit,
                    (int) ELocalBettingOddsType.ELocalBettingOddsTypeFenqi);
            }
            catch (Exception)
            {
                //排除异常
            }
        }

        /// <summary>
        /// Accepts only values from 0.1 to 9.9 inclusive; an empty box gets its own prompt, while
        /// unparsable text gets the same range message as an out-of-range value.
        /// </summary>
        private bool IsOddsValid(out double odds)
        {
            odds = 0.0;
            try
            {
                var tmp = OddsTb.Text.Trim();

                if (string.IsNullOrEmpty(tmp))
                {
                    ShowTip("请输入倍数！");
                    return false;
                }

                if (!double.TryParse(tmp, out odds))
                {
                    odds = 0;
                    ShowTip("倍数不在0.1到9.9范围内，请重新输入！");
                    return false;
                }

                if (odds < 0.1 || odds > 9.9)
                {
                    ShowTip("倍数不在0.1到9.9范围内，请重新输入！");
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                //排除异常
            }
            // Reached only when an exception is thrown; odds keeps whatever value it had reached
            // by then.
            return false;
        }

        /// <summary>
        /// Rules are applied in order: not empty, an int, at least 10000, wallet data present, and
        /// no more than the white bean balance.
        /// </summary>
        private bool IsBetAmountValid(out int amount)
        {
            amount = 0;
            try
            {
                var text = AmountTb.Text.Trim();
                if (string.IsNullOrEmpty(text))
                {
                    ShowTip("请输入豆子！");
                    return false;
                }

                if (!int.TryParse(text, out amount))
                {
                    amount = 0;
                    ShowTip("开种豆子不少于10000，请重新输入！");
                    return false;
                }

                if (amount < 10000)
                {
                    ShowTip("开种豆子不少于10000，请重新输入！");
                    return false;
                }

                if (null == vm || null == vm.WalletInfo)
                {
                    ShowTip("数据请求异常，请稍后重试！");
                    return false;
                }

                //豆子数是否足够
                if (amount > vm.WalletInfo.lItemWhiteBeanCount)
                {
                    ShowTip("输入豆子高于你的账户余额值，请重新输入！");
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                //排除异常
            }
            return false;
        }

        private void ShowTip(string tipText)
        {
            try
            {
                // The message box is shown with the cancel button hidden, so the user only has an
                // OK button.
                var reqTip = new MessageBoxReq {MsgText = tipText, CancelVisible = false};
                CommImpl.Impl.PostMessage(reqTip);
            }
            catch (Exception)
            {
                //排除异常
            }
        }

        //action里的回调，都在主线程
        private void OnBetAction(int code)
        {
            try
            {
                BetBtn.IsEnabled = true;
                vm?.ReqWalletInfo();
                // The tip window is positioned at this dialog's top-left corner.
                Point tipPt = new Point(Left, Top);
                switch (code)
                {
                    case 0: //success
                        TipWnd?.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_BetSuccess, tipPt);
                        break;
                    // The three limit codes share ShowOperationCodeMsg; codes not listed here show
                    // nothing.
                    case (int) ELocalBettingResult.ELocalBettingResultNo:
                        TipWnd?.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_GambleMaintain, tipPt);
                        break;
                    case (int) ELocalBettingResult.ELocalBettingResultBlack:
                        ShowTip("对不起，你已被列入黑名单，请联系客服。");
                        break;
                    case (int) ELocalBettingResult.ELocalBettingResultOverDayNum:
                        ShowOperationCodeMsg(code);
                        break;
                    case (int) ELocalBettingResult.ELocalBettingResultOverNum:
                        ShowOperationCodeMsg(code);
                        break;
                    case (int) ELocalBettingResult.ELocalBettingResultOverDayAmount:
                        ShowOperationCodeMsg(code);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                //排除异常
            }
        }

        /// <summary>
        /// Builds the limit message from the result code plus the user's noble level and status,
        /// and offers a details button.
        /// </summary>
        private void ShowOperationCodeMsg(int code)
        {
            try
            {
                int nobleLvl = 0;
                int nobleState = (int) ENobleUserStatus.ENobleUserStatus_Inactive;
                var nobleInfoReq = new NobleInfoReq();
                // The callback copies the level and status into the locals; the check below reads
                // them after SendMessage returns, so they keep their defaults unless the callback
                // has run by then.
                nobleInfoReq.act += (obj) =>
                {
                    if (obj == null)
                    {
                        return;
                    }
                    var rsp = obj as NobleInfoRsp;
                    if (null == rsp)
                    {
                        return;
                    }
                    nobleLvl = rsp.nobleLevel;
                    nobleState = rsp.nobleStatus;
                    return;
                };
                CommImpl.Impl.SendMessage(nobleInfoReq);

                string errMsgReq = "";
                switch (code)
                {
                    case (int) ELocalBettingResult.ELocalBettingResultOverDayNum:
                        errMsgReq = "今日开种次数已达";
                        break;
                    case (int) ELocalBettingResult.ELocalBettingResultOverNum:
                        errMsgReq = "超过每次开种豆子";
                        break;
                    case (int) ELocalBettingResult.ELocalBettingResultOverDayAmount:
                        errMsgReq = "超过今日开种豆子";
                        break;
                    default:
                        break;
                }

                if (errMsgReq.Length > 0)
                {
                    //默认展示未开通贵族逻辑
                    if (nobleLvl >= (int) ENobleLevel.ENobleLevelOne && nobleState != (int) ENobleUserStatus.ENobleUserStatus_Inactive)
                    {
                        if (nobleLvl < (int) ENobleLevel.ENobleLevelMax)
                        {
                            errMsgReq += "上限，升级贵族可提高上限!";
                        }
                        else
                        {
                            errMsgReq += "系统上限!";
                        }
                    }
                    else
                    {
                        errMsgReq += "上限，开通贵族可提高上限!";
                    }
                }

                var reqTip = new MessageBoxReq
                {
                    MsgText = errMsgReq, OkContent = "了解详情", CancelVisible = false,
                    act = (obj) =>
                    {
                        try
                        {
                            // The message box reports the OK choice as an object whose text is
                            // parsed as a bool; true opens the details page through the shell's
                            // default handler.
                            var signal = bool.Parse(obj.ToString());
                            if (signal)
                            {
                                Process.Start(new ProcessStartInfo(@"https://blog.portal.example/product/141"));
                            }
                        }
                        catch (Exception)
                        {
                            //排除异常
                        }
                    }
                };
                CommImpl.Impl.PostMessage(reqTip);

            }
            catch (Exception)
            {
                //排除异常
            }
        }

        //
        // 金额 输入控制
        //
        private void AmountTb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Allows number-pad digits, top-row digits without Shift, and Backspace, Delete,
                // Left and Right; every other key, Tab and Enter included, is swallowed.
                if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9
                    || e.Key >= Key.D0
                    && e.Key <= Key.D9
                    && (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
                    || (e.Key == Key.Back
                        || e.Key == Key.Delete
                        || e.Key == Key.Left
                        || e.Key == Key.Right))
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
                //排除异常
            }
        }

        /// <summary>
        /// Handles typed text after key filtering and checks the text the box would hold after the
        /// input replaced the selection.
        /// </summary>
        private void AmountTb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                var textBox = sender as TextBox;
                if (null == textBox)
                {
                    return;
                }
                // The selection is removed only when it fits within the text; otherwise nothing is
                // removed before the new input is inserted at the caret.
                var text = textBox.Text.Remove(textBox.CaretIndex,
                    textBox.Text.Length >= textBox.CaretIndex + textBox.SelectionLength
                        ? textBox.SelectionLength
                        : 0);
                text = text.Insert(textBox.CaretIndex, e.Text);
                // The pattern allows 1 to 8 digits with no leading zero, so the largest amount
                // that can be typed is 99999999.
                if (!Regex.IsMatch(text, @"^[1-9][0-9]{0,7}$")) //不为空，首位不为0，连续的8位数字
                {
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
                //排除异常
            }
        }

        /// <summary>
        /// 限红值 输入控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OddsTb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same as the amount filter, but also allows the number-pad decimal key and the
                // period key without Shift, so decimals such as 1.5 can be typed.
                if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9
                    || e.Key == Key.Decimal
                    || (e.Key >= Key.D0
                        && e.Key <= Key.D9
                        && (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift)))
                    || (e.Key == Key.OemPeriod
                        && (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift)))
                    || (e.Key == Key.Back
                        || e.Key == Key.Delete
                        || e.Key == Key.Left
                        || e.Key == Key.Right))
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
                //排除异常
            }
        }

        private void OddsTb_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the event handled stops the text box's own right-click handling, such as
                // its context menu.
                e.Handled = true;
            }
            catch
            {
                //排除异常
            }
        }

        private void AmountTb_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the event handled stops the amount box's own right-click handling, as
                // for the odds box.
                e.Handled = true;
            }
            catch
            {
                //排除异常
            }
        }

        private void RechargeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
                // Closes this dialog first, then posts a local notification with no payload so
                // that other parts of the program can show the gamble view.
                LocalCommImpl.Instance().PostMessage(LocalCommDefine.HYNOTIFY_SHOW_GAMBLE, null);
            }
            catch (Exception)
            {
                //排除异常
            }
        }
    }
}
