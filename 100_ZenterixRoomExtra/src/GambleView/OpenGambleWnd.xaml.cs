/*
 * Runs a window where the user opens a wager on one of two sides of a gamble by entering odds and
 * an amount. Init supplies the gamble and the preselected side, and Window_Loaded then fills the
 * labels, checks a radio button and asks the view model for wallet data. Key and text-input
 * filters restrict the two text boxes, and each text change recomputes the payout preview. The OK
 * handler checks the input against a fresh gamble record and the wallet, disables the bet button
 * and sends the request. The view model's response callback re-enables the button, refreshes the
 * wallet and shows a result tip chosen by the response code.
 */
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPWork;
using Zenterix.RoomExtra.GambleView.Model;
using Zenterix.RoomExtra.GambleView.ViewModel;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.RoomExtra.GambleView
{
    /// <summary>
    /// OpenGambleWnd.xaml 的交互逻辑
    /// 押注窗口
    /// </summary>
    public partial class OpenGambleWnd : Window
    {
        /// <summary>
        /// Gamble passed in by Init. Window_Loaded reads it for the labels; OkBtn_Click uses its ID
        /// to fetch the latest record and reads the side IDs from it.
        /// </summary>
        private LocalGambleInfo gambleInfo;

        private OpenGambleViewModel vm;

        /// <summary>
        /// 下注成功失败提示窗口
        /// </summary>
        BetTipWindow TipWnd;

        /// <summary>
        /// Side to preselect on load: 1 checks side B, and any other value checks side A.
        /// </summary>
        private int SelUnit = 0;

        public OpenGambleWnd()
        {
            InitializeComponent();

            vm = new OpenGambleViewModel();
            DataContext = vm;

            // Bet responses from the view model arrive through this subscription, and OnBetAction
            // is the only place the bet button is re-enabled after a request is sent.
            vm.BetRspAct += OnBetAction;
        }

        

        /// <summary>
        /// Must run before the window loads, because Window_Loaded reads both values only once.
        /// </summary>
        public void Init(LocalGambleInfo info, int unit)
        {
            try
            {
                gambleInfo = info;
                SelUnit = unit;
            }
            catch (Exception)
            {

            }
        }
       
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (gambleInfo != null)
                {
                    TopicTb.Text = gambleInfo.GambleName;
                    UnitARadio.Content = gambleInfo.UnitAName;
                    UnitBRadio.Content = gambleInfo.UnitBName;
                }
                if (SelUnit == 1)
                {
                    UnitBRadio.IsChecked = true;
                }
                else
                {
                    UnitARadio.IsChecked = true;
                }

                // Fetches the wallet that IsBetAmountValid later needs. Until it arrives,
                // WalletInfo may be null and bets are refused with a retry tip.
                vm?.ReqWalletInfo();

                //下注成功或者失败提示窗口
                TipWnd = new BetTipWindow();
                // Owning the tip window keeps it tied to this window. It is created once here and
                // reused for every bet result.
                TipWnd.Owner = this;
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
                // Returns focus to the main window after this one closes.
                Application.Current.MainWindow.Activate();
            }
            catch (Exception)
            {

            }
        }
       
        private void OddsTb_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                UpdateWinTB();
            }
            catch (Exception)
            {
            }
        }

        private void AmountTb_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                UpdateWinTB();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Payout preview: amount divided by odds, reduced by the fee percent from the shared
        /// gamble view model. For example, amount 10000, odds 2 and percent 5 give a ratio of 0.95
        /// and 10000 / 2 * 0.95 = 4750. Any missing, unparsable or non-positive input shows "0"
        /// instead.
        /// </summary>
        private void UpdateWinTB()
        {
            try
            {
                double odd = 0;
                string odds = OddsTb.Text.Trim();
                if (string.IsNullOrEmpty(odds) || !double.TryParse(odds, out odd) || odd <= 0)
                {
                    WinTB.Text = "0";
                    return;
                }

                int amount = 0;
                string betAmount = AmountTb.Text.Trim();
                if (string.IsNullOrEmpty(betAmount) || !int.TryParse(betAmount, out amount) || amount <= 0)
                {
                    WinTB.Text = "0";
                    return;
                }

                double fPercent = GambleViewModel.Instance().percent;
                // A percent outside 0..100 is treated as no fee, so the ratio is never negative
                // and never above 1.
                if (fPercent < 0 || fPercent > 100) fPercent = 0;
                double fRatio = ((100 - fPercent) / 100);
                //获得可能获得的虎牙豆
                var getItemCount = (long)(amount / odd * fRatio);
                WinTB.Text = getItemCount.ToString();

            }
            catch (Exception)
            {
            }
        }
       
        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ProtocolCbx.IsChecked == false)
                {
                    ShowTip("必须同意虎牙种豆规范才能开种哦~");
                    return;
                }

                if (gambleInfo == null)
                {
                    return;
                }

                // Disabling the button prevents a double submit while a request is pending. Every
                // early return below re-enables it.
                BetBtn.IsEnabled = false;

                //尝试从gamble里获取最新值
                LocalGambleInfo tGambleInfo = GambleViewModel.Instance().GetGambleInfoByID(gambleInfo.GambleId);
                if (tGambleInfo == null)
                {
                    BetBtn.IsEnabled = true;
                    ShowTip("未能找到种豆信息，请稍后重试！");

                    return;
                }

                //交易未开启
                if (tGambleInfo.GambleState != 1)
                {
                    BetBtn.IsEnabled = true;
                    ShowTip("该场种豆已处于暂停或者结束状态，不能开种！");
                    return;
                }

                //押注方
                int UnitId = UnitARadio.IsChecked == true ? gambleInfo.UnitBId : gambleInfo.UnitAId;
                // A side ID of zero or less is treated as no side chosen.
                if (UnitId <= 0)
                {
                    BetBtn.IsEnabled = true;
                    ShowTip("你没选择押胜方，请重新选择！");
                    return;
                }

                //倍数
                double odds = 0.0;
                if (!IsOddsValid(out odds))
                {
                    BetBtn.IsEnabled = true;
                    return;
                }

                //押注数量
                int betAmount = 0;
                if (!IsBetAmountValid(out betAmount))
                {
                    BetBtn.IsEnabled = true;
                    return;
                }

                    // Odds travel as tenths in an int, so 1.5 is sent as 15. The cast truncates,
                    // so 2.35 becomes 23.
                    vm?.ReqBet(betAmount, (int)(odds * 10), UnitId, 1);


            }
            catch (Exception)
            {
            }
        }

       
        /// <summary>
        /// Accepts odds from 0.1 to 9.9 inclusive. A parse failure shows the same range message as
        /// an out-of-range value, and odds are reset to 0 on every failing path.
        /// </summary>
        private bool IsOddsValid(out double odds)
        {
            odds = 0.0;
            try
            {
                //押注倍数
                string oddsStr = OddsTb.Text.Trim();
                if (string.IsNullOrEmpty(oddsStr))
                {
                    ShowTip("请输入倍数！");
                    return false;
                }
                if (!double.TryParse(oddsStr, out odds))
                {
                    odds = 0.0;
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
            }
            return false;
        }

       
        /// <summary>
        /// An amount is valid only if it parses as an int, is at least 10000, and does not exceed
        /// the white bean balance in the loaded wallet. If the wallet has not loaded, the amount is
        /// refused.
        /// </summary>
        private bool IsBetAmountValid(out int amount)
        {
            amount = 0;
            try
            {
               
                //押注数量
                string depositStr = AmountTb.Text.Trim();
                if (string.IsNullOrEmpty(depositStr))
                {
                    ShowTip("请输入豆子！");
                    return false;
                }
                if (!int.TryParse(depositStr, out amount))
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
                if (vm == null || vm.WalletInfo == null)
                {
                    ShowTip("数据请求异常，请稍后重试！");
                    return false;
                }
                if (amount > vm.WalletInfo.lItemWhiteBeanCount)
                {
                    ShowTip("输入豆子高于你的账户余额值，请重新输入！");
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        private void ShowTip(string tipText)
        {
            try
            {
                // Shows a message box with only an OK button and does not wait for it to close.
                Impl.ShowAsync(new MessageBoxOption
                {
                    MsgText = tipText,
                    CancelVisible = false
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 押注回调函数
        /// </summary>
        /// <param name="code">状态码</param>
        private void OnBetAction(int code)
        {
            try
            {
                // Re-enabled for every response code, including codes not listed below.
                BetBtn.IsEnabled = true;
                //更新钱包信息  
                vm?.ReqWalletInfo();

                // The tip window receives this window's top-left corner so it can position itself
                // relative to it.
                Point ptMove = new Point(Left, Top);
                // Code 0 and code 22 use the tip window. The blacklist code and the three limit
                // codes use message boxes, and any other code shows nothing.
                switch (code)
                {
                    case 0:
                        {
                            if (TipWnd != null)
                            {
                                TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_BetSuccess, ptMove);
                            }

                        }
                        break;
                    case 22:
                        if (TipWnd != null)
                        {
                            TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_GambleMaintain, ptMove);
                        }
                        break;
                    case 30003:
                        ShowTip("对不起，你已被列入黑名单，请联系客服。");
                        break;
                    case 10011://超过单次上限
                    case 10012://超过每日上限
                    case 10013://超过押注次数
                        ShowOperationCodeMsg(code);
                        break;
                }

            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// 状态显示文本
        /// </summary>
        /// <param name="code"></param>
        private void ShowOperationCodeMsg(int code)
        {
            try
            {
                int vipLevel = 0;
                int nobleType = 1;

                // The base text is chosen by limit code, and a suffix is added only when a base
                // was found. For any other code, the box opens with empty text.
                string msg = "";
                switch (code)
                {
                    case 10013:
                        msg = "今日开盘次数已达";
                        break;
                    case 10011:
                        msg = "超过每次开盘豆子";
                        break;
                    case 10012:
                        msg = "超过今日开盘豆子";
                        break;
                    default:
                        break;
                }

                if (msg.Length != 0)
                {
                    if (vipLevel >= 1 && nobleType != 1)
                    {
                        if (vipLevel < 6)
                        {
                            msg += "上限，升级贵族可提高上限!";
                        }
                        else
                        {
                            msg += "系统上限!";
                        }
                    }
                    else
                    {
                        msg += "上限，开通贵族可提高上限!";
                    }

                }
                MessageBoxOption msgOption = new MessageBoxOption
                {
                    MsgText = msg,
                    OkContent = "了解详情",
                    CancelVisible = false
                };

                // Runs when the message box reports its result. Only a result whose text parses as
                // true opens the help page.
                msgOption.act += obj =>
                {
                    try
                    {
                        if (bool.Parse(obj.ToString()))
                        {
                            // Shell execute hands the address to the system's default browser.
                            Process.Start(new ProcessStartInfo(@"https://help.example/product/141") { UseShellExecute = true });
                        }
                    }
                    catch (Exception)
                    {
                    }
                };
                Impl.ShowAsync(msgOption);
            }
            catch (Exception)
            {
            }
        }

        private void AmountTb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Lets through number-pad digits, top-row digits without Shift, Backspace, Delete
                // and the left and right arrows. Every other key, including Tab and Enter, is
                // swallowed.
                if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                    ((e.Key >= Key.D0 && e.Key <= Key.D9) && !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift)) ||
                    e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left || e.Key == Key.Right)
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

        private void AmountTb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                if (!(sender is System.Windows.Controls.TextBox textBox))
                {
                    return;
                }
                // If the selection runs past the end of the text, nothing is removed, so the
                // Remove call stays within bounds.
                int selectLengthAdjust = textBox.Text.Length >= textBox.CaretIndex + textBox.SelectionLength ? textBox.SelectionLength : 0;
                // Builds the text as it would look after this input and rejects it unless it is 1
                // to 8 digits with no leading zero. For example, typing 0 into an empty box gives
                // "0" and is blocked, while the largest allowed value, 99999999, still fits in an
                // int.
                if (!Regex.IsMatch(textBox.Text.Remove(textBox.CaretIndex, selectLengthAdjust).Insert(textBox.CaretIndex, e.Text), @"^[1-9][0-9]{0,7}$"))
                {
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private void OddsTb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same filter as the amount box, but it also allows the number-pad decimal key and
                // the period key without Shift. Because no text-input filter is attached here,
                // malformed odds are caught later by IsOddsValid.
                if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                    e.Key == Key.Decimal ||
                    ((e.Key >= Key.D0 && e.Key <= Key.D9) && !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift)) ||
                    (e.Key == Key.OemPeriod && !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift)) ||
                    e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left || e.Key == Key.Right)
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

        private void OddsTb_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the right-button release as handled stops the text box's context menu
                // from opening, so its Paste command cannot bypass the key filter.
                e.Handled = true;
            }
            catch
            {
            }
        }

        private void AmountTb_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Blocks the context menu here for the same reason, so pasting cannot get around
                // the digit checks.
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
                // Closes this window first, then asks for the recharge panel for coins to be
                // shown.
                Close();
                DispatcherProxy.ShowToRecharge(ShowRecharge.ShowType.Left, ShowRecharge.RechargeType.Coins);

            }
            catch (Exception)
            {

            }
        }
    }
}
