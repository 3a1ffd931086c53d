/*
 * A guide window that gets the user logged into WeChat before launching a WeChat mini game or
 * applet. The constructor starts a 1.5 s timer that polls JSSDKWrapper.HasLoginWeChat. The caller
 * then supplies the launch message, process and type through SetOpenGameMsg. Clicking login either
 * opens the game at once (already logged in) or runs the WeChat executable, restarts polling and
 * animates the button text with a 300 ms timer. A poll that sees a login after that click opens
 * the game and closes the window; a login seen without a click only switches to the run panel.
 * Polling gives up 300 s after the last click, and closing the window stops both timers.
 */
using BelvaTra.Log;
using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;

namespace Zenterix.Advertise.WeChatGame.View
{
    /// <summary>
    /// LoginWeChatGuideWnd.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWeChatGuideWnd : Window
    {
        /// <summary>
        /// Polls login state every 1.5 s; it is created with the window, so the null guards in
        /// StartTimer and StopTimer only matter if it is reassigned.
        /// </summary>
        private DispatcherTimer _checkTimer = new DispatcherTimer();
        public IntPtr hwndParent = System.IntPtr.Zero;
        /// <summary>
        /// Passed unchanged to _wrapper.DoOpenAppletGame when the game is launched.
        /// </summary>
        private int process = 0;
        /// <summary>
        /// Created on first use by StartLoginingTimer and reused after that.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _loginingTimer;
        private Model.JSSDKWrapper _wrapper = null;
        /// <summary>
        /// Null until SetOpenGameMsg is called; launching and every report read it.
        /// </summary>
        private VelreNex.WeChatGame.OpenWXAppletGame openMsg = null;
        /// <summary>
        /// Also set in the constructor, so the polling started there stops after 300 s even if
        /// login is never clicked.
        /// </summary>
        private DateTime dtLastClickLogin; // 最后点击登录按钮的时间
        /// <summary>
        /// Decides whether a login found by polling opens the game by itself or only switches the
        /// window to the run panel.
        /// </summary>
        private bool bHasClickLoginBtn = false; // 已经点击登录按钮
        /// <summary>
        /// Selects the dot pattern through its remainder modulo 3.
        /// </summary>
        private int iLoginTextIndex = 0; // 正在登陆文字用
        private string wxType = "2"; // "1": 微信小程序 "2": 微信小游戏

        public LoginWeChatGuideWnd(Model.JSSDKWrapper wrapper)
        {
            try
            {
                InitializeComponent();
                _checkTimer.Tick += OnCheckTimerTick;
                _checkTimer.Interval = TimeSpan.FromSeconds(1.5);
                _wrapper = wrapper;
                this.Closed += LoginWeChatGuideWnd_Closed;
                // Starting the 300 s window here lets the initial polling detect a user who is
                // already logged in and show the run panel.
                dtLastClickLogin = DateTime.Now;
                StartTimer();
            }
            catch { }
        }

        /// <summary>
        /// 设置游戏拉起的信息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="iProcess"></param>
        /// <param name="sWxType">是否小游戏: "2" 小游戏 "1" 小程序</param>
        public void SetOpenGameMsg(VelreNex.WeChatGame.OpenWXAppletGame msg, int iProcess, string sWxType)
        {
            try
            {
                process = iProcess;
                openMsg = msg;
                wxType = sWxType;
                // The mini-game wording is the default; only type "1" replaces it with applet
                // wording.
                LoginPlayText.Text = "登录微信后畅玩小游戏";
                ClickPlayText.Text = "点击下方按钮畅玩小游戏";
                if (wxType == "1")
                {
                    LoginPlayText.Text = "登录微信后打开小程序";
                    ClickPlayText.Text = "点击下方按钮打开小程序";
                }
            }
            catch { }
        }

        /// <summary>
        /// 获取游戏拉起的信息
        /// </summary>
        /// <returns></returns>
        public VelreNex.WeChatGame.OpenWXAppletGame GetOpenGameMsg()
        {
            // Returns null until SetOpenGameMsg has run.
            return openMsg;
        }

        private void LoginWeChatGuideWnd_Closed(object sender, EventArgs e)
        {
            try
            {
                // Stopping both timers on close keeps their ticks from touching a closed window.
                StopTimer();
                StopLoginingTimer();
            }
            catch { }
        }

        private void OnCheckTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Each tick takes one of three paths: logged in after a click, logged in without a
                // click, or still not logged in.
                if (Model.JSSDKWrapper.HasLoginWeChat()) // 已经登录了
                {
                    if (bHasClickLoginBtn) // 已经登录，且点击了登录按钮
                    {
                        // The game opens and the window closes before the report; the report reads
                        // openMsg, so it needs SetOpenGameMsg to have run, or the exception is
                        // swallowed and nothing is reported.
                        DoOpenAppletGame();
                        this.Close();

                        var param = _wrapper.GetWelriToCommonParam(openMsg.sAdvId, openMsg.iAdFrom);
                        BelvaTra.Report.WelriTo.ReportEventWithPropParam("state/system_wechat_game", "", param, "", "");
                    }
                    else // 已经登录，没有点击登录按钮
                    {
                        // 切换展示状态
                        SwitchShowModel(true);

                        // 停止定时操作
                        StopTimer();
                        // Both timers stop, so the run panel stays up until the user presses run
                        // or close; the popup-shown report carries status 1.
                        StopLoginingTimer();
                        UpdateLoginBtnText(false);
                        ReportWelritoEvent("show/wechat_login_popup", 1);
                    }
                }
                else // 没有登录
                {
                    // Example: the last click was at 10:00:00 and a tick comes at 10:05:01, so 301
                    // > 300. Polling stops and the button text resets until login is clicked
                    // again.
                    if ((DateTime.Now.Subtract(dtLastClickLogin)).TotalSeconds > 300) // 5分钟没有登录，不再检测
                    {
                        // 停止定时操作
                        StopTimer();
                        StopLoginingTimer();
                        UpdateLoginBtnText(false);
                    }
                }
            }
            catch { }
        }

        // 正在登陆中的定时器
        private void OnLoginingTimerTick(object sender, EventArgs e)
        {
            try
            {
                // The text is drawn before the increment, so the first tick shows one dot.
                UpdateLoginBtnText(true);
                iLoginTextIndex++;
            }
            catch { }
        }

        /// <summary>
        /// 更新登录按钮文字
        /// </summary>
        /// <param name="bLogining">是否正在登陆中</param>
        private void UpdateLoginBtnText(bool bLogining)
        {
            try
            {
                if (bLogining)
                {
                    // Index 0, 1, 2 and 3 show ".", "..", "..." and "." again. The last branch
                    // only runs for a negative index, because the C# remainder keeps the sign.
                    if (iLoginTextIndex % 3 == 0)
                    {
                        btnLogin.Content = "登录微信 .";
                    }
                    else if (iLoginTextIndex % 3 == 1)
                    {
                        btnLogin.Content = "登录微信 ..";
                    }
                    else if (iLoginTextIndex % 3 == 2)
                    {
                        btnLogin.Content = "登录微信 ...";
                    }
                    else
                    {
                        btnLogin.Content = "登录微信";
                    }
                }
                else
                {
                    // Outside the logging-in animation, the button always shows the plain label.
                    btnLogin.Content = "登录微信";
                }
            }
            catch { }
        }

        /// <summary>
        /// 切换展示页面
        /// </summary>
        /// <param name="bHasLogin"></param>
        private void SwitchShowModel(bool bHasLogin)
        {
            try
            {
                // The two panels are exclusive: gdLogin while not logged in, gdRun once logged in.
                this.gdLogin.Visibility = bHasLogin ? Visibility.Collapsed : Visibility.Visible;
                this.gdRun.Visibility = bHasLogin ? Visibility.Visible : Visibility.Collapsed;
            }
            catch { }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                var ptBody = e.GetPosition(this);
                // Only a press inside the top 35 device-independent pixels, the title band, drags
                // the window.
                if (ptBody.Y > 35)
                {
                    // 不是标题，则不支持拖动
                    return;
                }

                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    // 可以拖动
                    DragMove();
                }
            }
            catch { }
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The flag is set before the check, so a later poll that finds the login opens the
                // game without another click.
                bHasClickLoginBtn = true;
                bool bHasLogin = Model.JSSDKWrapper.HasLoginWeChat();

                if (bHasLogin) // 已经登录
                {
                    DoOpenAppletGame();
                    this.Close();
                }
                else // 没有登录
                {
                    // Not logged in: launch WeChat, restart the 300 s window and polling, and
                    // start the dot animation from one dot.
                    _wrapper.RunWeChatExe();

                    dtLastClickLogin = DateTime.Now;
                    StartTimer(); // 开启定时器，监控登录状态，未登录展示
                    iLoginTextIndex = 0;
                    StartLoginingTimer(); // 开启一个定时器，动态更新登录中的效果

                    // Status 0 records that the user was not logged in when clicking.
                    ReportWelritoEvent("click/wechat_login_popup", 0);
                }

                // Reads openMsg.sAdvId, so without a launch message this throws and the exception
                // is swallowed.
                LogUtils.Log("Advertise_Sdk", string.Format("[WXGame] click login btn, is login:{0}, id:{1}", bHasLogin, openMsg.sAdvId));
            }
            catch { }
        }

        /// <summary>
        /// Launches the game, then sends an extra report with a fixed event code and the wxType,
        /// then a quality report in the guide-window-open state; with no launch message it only
        /// logs an error.
        /// </summary>
        private void DoOpenAppletGame()
        {
            try
            {
                if (null != openMsg)
                {
                    _wrapper.DoOpenAppletGame(openMsg, this.process);
                    _wrapper.DoPCAmsExtraReportAsync(openMsg.iAdFrom, 4006074L, 0, openMsg.sExtraInfo, openMsg.sAdvId, wxType);
                    _wrapper.QualityReport(Model.JSSDKWrapper.WXGameReportState.kGuideWndOpenApplet, openMsg.iAdFrom, openMsg.sAdvId);
                }
                else
                {
                    LogUtils.Error("Advertise_Sdk", "[WXGame] open msg is null!");
                }
            }
            catch { }
        }

        private void btnRunGame_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool bHasLogin = Model.JSSDKWrapper.HasLoginWeChat();
                if (bHasLogin) // 已经登录
                {
                    DoOpenAppletGame();
                    this.Close();

                    // Reported after closing, with status 1 because the user was logged in.
                    ReportWelritoEvent("click/wechat_login_popup", 1);
                }
                else
                {
                    // 未登录，需要跳转到登录过程
                    btnLogin_Click(this, null);
                }
                LogUtils.Log("Advertise_Sdk", string.Format("[WXGame] click run game btn, is login:{0}, id:{1}", bHasLogin, openMsg.sAdvId));
            }
            catch { }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                // The login state is sampled after the window closes and sent as 1 or 0 with the
                // close report.
                int iLoginState = Model.JSSDKWrapper.HasLoginWeChat() ? 1 : 0;
                ReportWelritoEvent("click/wechat_login_popup_close", iLoginState); // 上报点击关闭按钮事件
            }
            catch { }
        }

        /// <summary>
        /// 开启检测微信登录状态的定时器
        /// </summary>
        private void StartTimer()
        {
            if (null == _checkTimer)
            {
                return;
            }
            try
            {
                // Stopping first makes each call restart the count, so the next tick comes a full
                // interval after the call.
                StopTimer();
                _checkTimer.Start();
            }
            catch { }
        }

        /// <summary>
        /// 结束检测微信登录状态的定时器
        /// </summary>
        private void StopTimer()
        {
            if (null == _checkTimer)
            {
                return;
            }
            try
            {
                if (_checkTimer.IsEnabled)
                {
                    _checkTimer.Stop();
                }
            }
            catch { }
        }

        /// <summary>
        /// 开启正在登陆中的定时器
        /// </summary>
        private void StartLoginingTimer()
        {
            try
            {
                // Creation and the Tick subscription happen once, so repeated starts never attach
                // the handler twice.
                if (null == _loginingTimer)
                {
                    _loginingTimer = new DispatcherTimer();
                    this._loginingTimer.Tick += OnLoginingTimerTick;
                    this._loginingTimer.Interval = TimeSpan.FromMilliseconds(300);
                }
                if (null == _loginingTimer)
                {
                    return;
                }
                StopLoginingTimer();
                _loginingTimer.Start();
            }
            catch { }
        }

        /// <summary>
        /// 结束正在登陆中的定时器
        /// </summary>
        private void StopLoginingTimer()
        {
            if (null == _loginingTimer)
            {
                return;
            }
            try
            {
                if (_loginingTimer.IsEnabled)
                {
                    _loginingTimer.Stop();
                }
            }
            catch { }
        }

        private void ReportWelritoEvent(string sEvent, int iLoginState)
        {
            // Without the wrapper or a launch message, the event is silently not reported.
            if (null == _wrapper || null == openMsg)
            {
                return;
            }
            var listParam = _wrapper.GetWelriToCommonParam(openMsg.sAdvId, openMsg.iAdFrom);
            // Adds the status to the common ad parameters; if those come back null, the add is
            // skipped and null goes to the reporter.
            listParam?.Add(new Tuple<string, string>("status", iLoginState.ToString()));
            BelvaTra.Report.WelriTo.ReportEventWithPropParam(sEvent, "", listParam);
        }
    }
}
