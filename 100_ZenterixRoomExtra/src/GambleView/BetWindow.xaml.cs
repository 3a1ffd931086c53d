/*
 * Collects a silver-bean amount for one gamble unit, checks it, sends the bet through BetViewModel
 * and reacts to the reply. Initialize stores the unit id, name and odds before Show. Window_Loaded
 * uses them to fill the labels and to request wallet and remaining-pool data, and BetButton_Click
 * needs both results before it will send. Replies come back through BuyBetRspAct into
 * OnBuyBetAction, which may change BetUnitOdds, the button text and the input, then asks again for
 * wallet and pool data. Odds are integers in tenths throughout, and results are shown through the
 * owned BetTipWindow or a message box.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.RoomExtra.GambleView.ViewModel;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using BelvaTra.Log;
using System.Windows.Threading;
using BelvaTra.Report;
using Zenterix.MiniProgram;
using BelvaTra.UILibrary.Util;
using Zenterix.MsgBus;
using static Zenterix.MsgBus.UPWork.ShowRecharge;

namespace Zenterix.RoomExtra.GambleView
{
    /// <summary>
    /// BetWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BetWindow : Window
    {
        /// <summary>
        /// 种豆View Model
        /// </summary>
        private BetViewModel BetVM = null;
        /// <summary>
        /// 单元Id
        /// </summary>
        private int GambleUnitId = 0;
        /// <summary>
        /// 单元赔率
        /// </summary>
        private int BetUnitOdds = 0;
        /// <summary>
        /// 种豆单元名称
        /// </summary>
        private string GambleUnitName = "";
        /// <summary>
        /// 提示窗口
        /// </summary>
        private BetTipWindow TipWnd = null;

        public BetWindow()
        {
            try
            {
                InitializeComponent();

                BetVM = new BetViewModel();
                this.DataContext = BetVM;

                // Every buy reply for this window's view model arrives in OnBuyBetAction, which
                // also decides whether BetBtn is enabled again.
                BetVM.BuyBetRspAct += OnBuyBetAction;
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 由游戏单元直接初始化得到
        /// </summary>
        /// <param name="UnitId"></param>
        /// <param name="UnitName"></param>
        /// <param name="BetOdds"></param>
        public void Initialize(int UnitId, string UnitName, int BetOdds)
        {
            try
            {
                // Nothing is checked here. The values are only read later, in Window_Loaded and
                // the bet handlers, so this has to run before the window loads.
                GambleUnitId = UnitId;
                GambleUnitName = UnitName;
                // Odds are in tenths: 25 means a multiplier of 2.5.
                BetUnitOdds = BetOdds;
            }
            catch (Exception)
            { }
        }
        #region 响应事件
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //关闭窗口
                this.Close();
                //激活主窗口
                Application.Current.MainWindow.Activate();
            }
            catch (Exception)
            { }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //初始化单元名称
                UnitNameLabel.Text = GambleUnitName;
                //设置输入框焦点
                SilverTBox.Focus();

                // Shows the odds divided by ten, so 25 appears as 2.5.
                OddsLabel.Content = string.Format("倍数 {0}", BetUnitOdds / 10.0);

                if (BetVM != null)
                {
                    // Neither request is awaited. Until their results fill WalletInfo and
                    // RemainBeanInfo, BetButton_Click refuses to bet and AllBtn_Click does
                    // nothing.
                    BetVM.ReqWalletInfoAsync();
                    BetVM.ReqRemainBeansNumAsync(GambleUnitId, BetUnitOdds);
                }
                // The tip window is created only once this window has loaded and is owned by it,
                // so it closes along with it; before that, TipWnd is null.
                TipWnd = new BetTipWindow();
                TipWnd.Owner = this;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 种豆数修改时，监听该消息
        /// 算出，对应的最多可得值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SilverTBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                //获取输入下注数
                string str_betNum = SilverTBox.Text.Trim();
                long num;
                // An empty box, a lone 0, or text that does not parse as a long clears the box and
                // shows a profit of 0. OnBuyBetAction also calls this method to recalculate after
                // changing odds, passing null for the event args, which the method never reads.
                if (str_betNum.Length == 0 || str_betNum == "0" || !long.TryParse(str_betNum, out num))
                {
                    SilverTBox.Text = "";
                    ProfitLabel.Content = "最多可得 0";
                    return;
                }
                //转换做计算
                long betNum = System.Convert.ToInt64(str_betNum);
                // The fee is a percentage taken from the shared GambleViewModel; it scales the
                // payout by (100 - fee)/100.
                double feepercent = GambleViewModel.Instance().percent;
                //保护性措施，使用默认参数计算，防止数值异常导致计算出现错误
                if (feepercent < 0 || feepercent > 100)
                {
                    feepercent = 0;
                }
                // Payout = amount × odds/10 × (100 - fee)/100, cut toward zero by the cast to
                // long. With 100 beans, odds 25 and a 5 percent fee: 100 × 2.5 × 0.95 = 237.5,
                // shown as 237.
                double odds1 = (100 - feepercent) / 100.0;
                //设置显示的金额数
                long profit = (long)(betNum * ((double)BetUnitOdds / 10 * odds1));
                ProfitLabel.Content = string.Format("最多可得 {0}", profit);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 种豆按钮响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BetButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ReportProxy.WelritoEvent("Click/Live Room/quiz/Bohnanza/confirm", "");

                // The checks run in this order: agreement box, loaded data, local state of the
                // unit, amount present, amount fits an int, wallet covers it, bet exists. The
                // first one that fails stops the bet.
                if (ProtocolCbx.IsChecked == false)
                {
                    ShowMessageBox("必须同意星野种豆规范才能种豆哦~");
                    return;
                }
                // The button is disabled while checking so a second click cannot send twice. Each
                // early return below turns it back on, while a sent request leaves it off until
                // OnBuyBetAction runs.
                BetBtn.IsEnabled = false;
                //检测数据若不正确，禁用并返回
                if (BetVM == null || BetVM.WalletInfo == null || BetVM.RemainBeanInfo == null)
                {
                    ShowMessageBox("数据请求异常，请稍后重试！");
                    BetBtn.IsEnabled = true;
                    return;
                }
                //1 取到本地的GambleInfo,用于判断状态
                Model.LocalGambleInfo LocalGamble = GambleViewModel.Instance().GetGambleInfoByUnitID(GambleUnitId);
                if (LocalGamble == null)
                {
                    ShowMessageBox("未能找到种豆信息，请稍后重试！");
                    BetBtn.IsEnabled = true;
                    return;
                }
                // Only GambleState 1 accepts bets; any other value is reported as paused or ended.
                if (LocalGamble.GambleState != 1)
                {//非开启状态，禁用没豆
                    BetBtn.IsEnabled = true;
                    ShowMessageBox("该场种豆已处于暂停或者结束状态，不能种豆！");
                    return;
                }

                //验证界面输入的种豆数是否有效
                //获取输入下注数
                string str_betNum = SilverTBox.Text.Trim();
                if (str_betNum.Length == 0)
                {
                    BetBtn.IsEnabled = true;
                    ShowMessageBox("种豆数为空，请重新输入！");
                    SilverTBox.Focus();
                    return;
                }
                //获取下注点以便于进行弹窗定位
                Point position = new Point(this.Left, this.Top);
                //转换成整型数值
                // The text box accepts Int64; a bet above Int32.MaxValue cannot be sent.
                int betNum;
                if (!int.TryParse(str_betNum, out betNum))
                {
                    BetBtn.IsEnabled = true;
                    ShowMessageBox("种豆数超出范围，请重新输入！");
                    SilverTBox.Focus();
                    return;
                }

                //验证输入种豆数是否超过银豆数
                if (betNum > BetVM.WalletInfo.lItemWhiteBeanCount)
                {//银豆数不足则弹窗对话框
                    // Reached when the amount exceeds lItemWhiteBeanCount, since an amount equal
                    // to it goes on. The no-money tip is shown instead of sending, placed from
                    // position, the window's own top-left corner.
                    if (TipWnd != null)
                    {
                        TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_NoMoney, position);
                    }
                    BetBtn.IsEnabled = true;
                    return;
                }
                //验证该单元的种豆是否存在，不存在则提示
                if (!GambleViewModel.Instance().IsBetExisted(GambleUnitId))
                {
                    // When GambleViewModel has no bet for this unit, the no-bet tip is shown
                    // instead. Past this check, the waiting tip goes up and the request is sent
                    // with the current BetUnitOdds, leaving BetBtn disabled until the reply.
                    if (TipWnd != null)
                    {
                        TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_NoBet, position);
                    }
                    BetBtn.IsEnabled = true;
                    return;
                }
                //显示信息提示框
                TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_WaitForResult, position);

                //发送种豆申请
                BetVM.ReqBuyBetAsync(GambleUnitId, BetUnitOdds, betNum);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 购买种豆响应，处理购买种豆的返回结果
        /// </summary>
        /// <param name="rsp"></param>
        private void OnBuyBetAction(ZENTERIX.BuyBetRsp rsp)
        {
            try
            {
                // A reply that reaches a window no longer visible only re-enables the button and
                // is otherwise dropped, with no wallet refresh or tip.
                if (this.IsVisible == false)
                {//种豆窗口已经关闭，则忽略该回包

                    BetBtn.IsEnabled = true;
                    return;
                }
                // 发送请求刷新余额
                if (BetVM != null)
                {
                    BetVM.ReqWalletInfoAsync();
                }

                //弹出提示框以便用户知道种豆结果
                //获取定位以进行弹窗定位
                Point position = new Point(this.Left, this.Top);
                // A null reply is treated as a failed bet; the wallet refresh above has already
                // been sent.
                if (rsp == null)
                {//回调为NULL则种豆失败
                    if (TipWnd != null)
                    {
                        TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_Failed, position);
                    }
                    BetBtn.IsEnabled = true;
                    return;
                }
                // Codes 0, 12, 13, 30003, 10009 and 10010 have their own handling; any other code
                // shows the failed tip.
                switch (rsp.iCode)
                {
                    #region 云接口返回
                    ///云接口返回码
                    ///30003     对不起,您的账号已被系统封禁,请联系客服
                    ///10009     超过每次种豆上限，情况该单元重新竞猜。
                    ///10010     今日种豆次数已达上限。
                    ///0         成功
                    ///12        卡中币不足
                    ///13        其他错误
                    #endregion
                    case 0:
                        {
                            //成功种豆数为0则代表赔率已变化
                            if (rsp.iSuccessExchangeAmount == 0)
                            {
                                //赔率变化，弹窗对话框
                                if (TipWnd != null)
                                {
                                    TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_OddsChanged, position);
                                }

                                //修正赔率
                                BetUnitOdds = rsp.iNestBestOdds;
                                // The odds in the reply replace the stored ones, and the
                                // multiplier label and profit are recomputed. The button text asks
                                // the user to accept the new odds, while the amount in the box
                                // stays so the same bet can be confirmed.
                                OddsLabel.Content = string.Format("倍数 {0}", BetUnitOdds / 10.0);
                                // Called directly with null args only to recompute the profit
                                // label, since the box text itself is unchanged.
                                SilverTBox_TextChanged(SilverTBox, null);
                                BetBtn.Content = "接受并种豆";
                            }
                            //种豆数不为0则代表，赔率不足情况下的种豆成功 iNestBestOdds==0说明不存在降一级赔率
                            else if (rsp.iFailedExchangeAmount != 0)
                            {
                                //种豆成功，弹窗对话框
                                if (TipWnd != null)
                                {
                                    // Part of the amount was exchanged and the rest was not. With
                                    // 1000 entered, 600 exchanged and 400 left, the tip reports
                                    // both and the box is set to 400. The button offers the
                                    // next-best odds, or plain confirmation when iNestBestOdds is
                                    // 0, in which case it ends up disabled below.
                                    TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_OddsNoEnough, position, rsp);
                                }

                                //①修正赔率
                                BetUnitOdds = rsp.iNestBestOdds;
                                //②修正下次种豆按钮内容
                                BetBtn.Content = (BetUnitOdds == 0) ? "确认种豆" : "接受并种豆";
                                //③修正输入框
                                SilverTBox.Text = rsp.iFailedExchangeAmount.ToString();
                            }
                            //正常种豆成功
                            else
                            {
                                //种豆成功，弹窗对话框
                                if (TipWnd != null)
                                {
                                    // A full bet: the box is cleared and the odds move to
                                    // iNestBestOdds from the reply.
                                    TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_Success, position);
                                }

                                //①修正赔率
                                BetUnitOdds = rsp.iNestBestOdds;
                                //②修正按钮文字
                                BetBtn.Content = "确认种豆";
                                //③清空输入框的内容
                                SilverTBox.Text = "";
                            }
                            break;
                        }
                    case 13:
                        {
                            //其他错误情况导致种豆失败，弹窗对话框
                            if (TipWnd != null)
                            {
                                TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_Failed, position);
                            }
                            break;
                        }
                    case 12:
                        {
                            //卡中币不足，弹窗对话框
                            if (TipWnd != null)
                            {
                                TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_NoMoney, position);
                            }
                            break;
                        }
                    // This code gets a message box rather than a tip.
                    case 30003:
                        {
                            ShowMessageBox("对不起，你已被列入黑名单，请联系客服。");
                            break;
                        }
                    // Codes 10009 and 10010 show a box whose OK button leads to a page about
                    // raising the limit; see ShowOperationCodeMsg.
                    case 10009:
                        {
                            //提示
                            ShowOperationCodeMsg(rsp.iCode);
                            break;
                        }
                    case 10010:
                        {
                            //提示
                            ShowOperationCodeMsg(rsp.iCode);
                            break;
                        }
                    default:
                        {
                            if (TipWnd != null)
                            {
                                TipWnd.ShowByTipMode(BetTipViewModel.TipShowModel.TipModel_Failed, position);
                            }
                            break;
                        }
                }

                if (BetVM != null)
                {
                    // Asks for the pool again with BetUnitOdds as it now stands, which case 0 may
                    // have just changed.
                    BetVM.ReqRemainBeansNumAsync(GambleUnitId, BetUnitOdds);
                }

                // Zero odds leave the button disabled. For codes other than 0, BetUnitOdds is
                // unchanged, so the button comes back on unless it was already 0.
                BetBtn.IsEnabled = (BetUnitOdds == 0) ? false : true;
            }
            catch (Exception)
            { }
        }
        #region 输入框响应
        /// <summary>
        /// 限制只允许输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SilverTBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only digits without Shift, Backspace, Delete and the Left and Right arrows get
            // through; Tab, Enter, Home, Ctrl+V and every other key are swallowed here.
            try
            {
                if (
                    //允许小键盘输入
                    (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                   //允许键盘上方数字键输入 Shift不按下， shift+数字 为特殊符号
                   ((e.Key >= Key.D0 && e.Key <= Key.D9) && (Keyboard.IsKeyDown(Key.LeftShift) == false && Keyboard.IsKeyDown(Key.RightShift) == false)) ||
                   //允许删除键及左右方向键
                   (e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left || e.Key == Key.Right))
                {//按键输入，导致输入框内容变化后 会回调SilverTBox_TextChanged
                    //按下允许的按键
                    e.Handled = false;
                }
                else
                {
                    //阻止输入其他的按键
                    e.Handled = true;
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 显示信息对话框
        /// </summary>
        /// <param name="tip"></param>
        private void ShowMessageBox(string tip)
        {
            try
            {
                // Null or empty text shows nothing; otherwise a box with only the OK button is
                // shown.
                if (tip == null || tip.Length == 0)
                {
                    return;
                }
                MessageBoxOption option = new MessageBoxOption()
                {
                    MsgText = tip,
                    CancelVisible = false
                };
                Impl.ShowAsync(option);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 展示带操作事件的Tip
        /// 10009     超过每次种豆上限
        /// 10010     今日种豆次数已达上限。
        /// </summary>
        /// <param name="code"></param>
        private void ShowOperationCodeMsg(int code)
        {
            try
            {
                //用户贵族状态默认值
                int Rank = 0; //默认没有身份
                // Both values are fixed here, so Rank < 1 holds below and the text always takes
                // the suffix from the first branch.
                int RoomNobleLevel = 1;

                string mainTips = string.Empty;
                switch (code)
                {
                    case 10009:
                        {
                            mainTips = "超过每次种豆";
                            break;
                        }
                    case 10010:
                        {
                            mainTips = "今日种豆次数已达";
                            break;
                        }
                }
                // Codes other than 10009 and 10010 leave the text empty and show nothing.
                if (mainTips.Length == 0)
                {
                    return;
                }
                if (Rank < 1 || RoomNobleLevel == 1)
                {
                    mainTips += "上限，开通贵族可提高上限";
                }
                else
                {
                    if (Rank < 6)
                        mainTips += "上限，升级贵族可提高上限";
                    else
                        mainTips += "系统上限";
                }
                MessageBoxOption option = new MessageBoxOption()
                {
                    MsgText = mainTips,
                    OkContent = "了解详情",
                    CancelVisible = false
                };
                option.act += (obj) =>
                {
                    try
                    {
                        // The box reports its result through act; only a result whose text parses
                        // as true opens the page, through the shell's default handler.
                        if (Boolean.Parse(obj.ToString()) == true)
                        {
                            //打开链接
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://blog.zenterix.example/product/141") { UseShellExecute = true });
                        }
                    }
                    catch (Exception)
                    { }
                };
                Impl.ShowAsync(option);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 第一等级输入框的数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirstBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting Text raises TextChanged, so the profit label follows the preset amount;
                // the other presets are 500 and 5000.
                SilverTBox.Text = (100).ToString();
                Logging.Impl.Info("first btn clicked");
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 第2等级输入框的数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SecondBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SilverTBox.Text = (500).ToString();
                Logging.Impl.Info("second btn clicked");
            }
            catch (Exception)
            { }
        }
        private void ThirdBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SilverTBox.Text = (5000).ToString();
                Logging.Impl.Info("third btn clicked");
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 全部种豆按钮，则设置为当前拥有的银豆数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AllBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Needs both the wallet and the pool data from the requests made in Window_Loaded.
                if (BetVM == null || BetVM.WalletInfo == null || BetVM.RemainBeanInfo == null)
                {
                    Logging.Impl.Info("bet vm is invaild");
                    return;
                }

                //上报统计
                ReportProxy.WelritoEvent("Click/Audience/LiveRoom/Quiz/Bohnanza/All-in", "");
                
                //取最小值
                long MinNum = Math.Min(BetVM.WalletInfo.lItemWhiteBeanCount,
                    BetVM.RemainBeanInfo.lBetRemainNum);
                // Fills in the smaller of the wallet balance and the pool remainder, so 3000 beans
                // against 1200 left gives 1200. A negative result leaves the box unchanged.
                if (MinNum >= 0)
                {
                    SilverTBox.Text = MinNum.ToString();
                }
                Logging.Impl.Info("one thousand btn clicked");
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Marking the right-button release as handled keeps the text box's context menu, and with
        /// it Paste, from opening.
        /// </summary>
        private void SilverTBox_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //屏蔽右键菜单
                e.Handled = true;
            }
            catch
            { }
        }
        #endregion
        /// <summary>
        /// 充值按钮响应，直接打开充值界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RechargeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The bet window closes first, which also closes its owned tip window, before the
                // recharge window is requested.
                this.Close();

                DispatcherProxy.ShowToRecharge(ShowType.DisplayRechargeWindow, RechargeType.BannerBean);
                ReportProxy.WelritoEvent("Click/Live Room/quiz/Bohnanza/charge", "");
            }
            catch (Exception)
            { }
        }
        #endregion
    }
}
