/*
 * Runs a side panel with two sections, a subscription list and a history list, over a shared
 * background layout, with at most one section open at a time. On load it places the history frame
 * into historyFrameGrid and picks the section to open first. On first use that choice depends on
 * whether auto-login is on; if the login module does not answer at once, the view waits for a
 * LoginServerHasInit message. After first use the saved NavViewSetting flags decide.
 * DoInitLayoutExpandState applies the starting state only once, and each button handler toggles
 * its own section, closes the other one, and posts a click report.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Zenterix.NavContainer.ViewModel;

namespace Zenterix.NavContainer
{
    /// <summary>
    /// SubscribeAndHistoryView_开播效果
    /// </summary>
    public partial class SubscribeAndHistoryView : UserControl
    {
        SubscribeAndHistoryVM vm;        
        public SubscribeAndHistoryView()
        {
            // Each view creates its own view model, unlike NavView, which shares a single
            // instance.
            vm = new SubscribeAndHistoryVM();
            this.DataContext = this.vm;
            InitializeComponent();

            this.Loaded += SubscribeAndHistoryView_Loaded;
        }
        /// <summary>
        /// kUnknow means neither section is open, which is also when the background layout is
        /// hidden.
        /// </summary>
        public enum ExpendType
        {
            kUnknow,
            kSubscribe,
            kHistory
        };

        private void SubscribeAndHistoryView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                HistoryRecord.HistoryImpl.CreateNavView(this.historyFrameGrid);
                this.DoInit();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        private void DoInit()
        {
            // 第1次使用: 已经登陆则打开订阅列表
            // 非第1次使用: 使用上次设置的展开状态
            try
            {
                NavViewSetting cfg = NavViewSetting.Instance();
                if (cfg.bIsFirstUse)
                {
                    // Cleared in memory at once, so the first-use branch runs only once for this
                    // settings object.
                    cfg.bIsFirstUse = false;

                    bool bIsAutoLogin = false;
                    bool bReceiveRsp = false;
                    Zenterix.MessageBus.CmdLogin.IsAutoLoginReq isAutoLoginReq = new Zenterix.MessageBus.CmdLogin.IsAutoLoginReq();
                    // The callback only writes locals; bReceiveRsp is true after SendMessage only
                    // if the callback ran before SendMessage returned.
                    isAutoLoginReq.act = (args) =>
                    {
                        Zenterix.MessageBus.CmdLogin.IsAutoLoginRsp rsp = args;
                        bIsAutoLogin = rsp.bIsAutoLogin;
                        bReceiveRsp = true;
                    };
                    Zenterix.MessageBus.CommImpl.Impl.SendMessage(isAutoLoginReq);
                    // 错过发送完成的消息, 注册消息, 在收到服务器反馈后再做设置和展开界面.
                    if (bReceiveRsp)
                    {
                        // The config is updated and the expand state is applied right away in this
                        // branch.
                        if (bIsAutoLogin)
                        {
                            // Auto-login opens the subscription list; without it both sections
                            // start closed, and history is never opened on first use.
                            cfg.bHistoryExpend = false;
                            cfg.bSubscribeExpend = true;
                        }
                        else
                        {
                            cfg.bHistoryExpend = false;
                            cfg.bSubscribeExpend = false;
                        }
                        this.DoInitLayoutExpandState();
                    }
                    else
                    {
                        // No answer came back during the send, so the choice waits until the login
                        // server reports it has initialised.
                        this.RegistLoginServerInitMessage();
                    }
                }
                else
                {
                    this.DoInitLayoutExpandState();
                }
            }
            catch { }
        }

        /// <summary>
        /// 注册"登陆窗口已经初始化"的消息, 用于监听第1次启动是否已经自动登陆
        /// </summary>
        private void RegistLoginServerInitMessage()
        {
            // The handler sends a new request and reads bIsAutoLogin right after SendMessage, so
            // the subscription list opens only if the callback ran before SendMessage returned.
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdLogin.LoginServerHasInit),
                (obj) =>
                {
                    // 不管pc登陆服务器发送成功或失败，都会发送LoginServerHasInit消息
                    // 发送成功标识没有登录，失败标识pc登陆服务器已经死掉
                    try
                    {
                        bool bIsAutoLogin = false;
                        Zenterix.MessageBus.CmdLogin.IsAutoLoginReq reqData = new Zenterix.MessageBus.CmdLogin.IsAutoLoginReq();
                        reqData.act = (args) =>
                        {
                            Zenterix.MessageBus.CmdLogin.IsAutoLoginRsp rsp = args;
                            bIsAutoLogin = rsp.bIsAutoLogin;
                        };
                        Zenterix.MessageBus.CommImpl.Impl.SendMessage(reqData);

                        NavViewSetting cfg = NavViewSetting.Instance();
                        if (bIsAutoLogin)
                        {
                            cfg.bHistoryExpend = false;
                            cfg.bSubscribeExpend = true;
                        }
                        else
                        {
                            cfg.bHistoryExpend = false;
                            cfg.bSubscribeExpend = false;
                        }
                        // The message handler may run off the UI thread; CheckBeginInvokeOnUI runs
                        // the layout change directly when already on the UI thread and queues it
                        // to the dispatcher otherwise.
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                this.DoInitLayoutExpandState();
                            }
                            catch
                            {
                            }
                        });
                    }
                    catch
                    {
                    }
                });
        }

        /// <summary>
        /// 执行初始化界面状态
        /// </summary>
        private void DoInitLayoutExpandState()
        {
            // Guards against a second run, for example when a LoginServerHasInit message comes
            // after the state has already been applied.
            if (this.bHandleLayoutExpandInit)
            {
                return;
            }
            NavViewSetting cfg = NavViewSetting.Instance();
            // If both saved flags are true, the subscription list wins and bHistoryExpend is
            // forced to false.
            this.vm.bSubscribeExpend = cfg.bSubscribeExpend;
            if (this.vm.bSubscribeExpend)
            {
                this.vm.bHistoryExpend = false;
                this.eExpandType = ExpendType.kSubscribe;
                this.bgLayout.Visibility = Visibility.Visible;
                this.subscribeLayout.Visibility = Visibility.Visible;
                // At start-up the list is fetched directly, while reopening it from the button
                // calls CheckRefreshSubcribeList instead.
                this.vm.DoFetchSubcribeList();
            }
            else
            {
                this.vm.bHistoryExpend = cfg.bHistoryExpend;
                if (this.vm.bHistoryExpend)
                {
                    this.eExpandType = ExpendType.kHistory;
                    this.bgLayout.Visibility = Visibility.Visible;
                    this.historyLayout.Visibility = Visibility.Visible;
                }
            }

            this.bHandleLayoutExpandInit = true;
        }

        /// <summary>
        /// Records which section is open; the handlers use it to decide whether to close the other
        /// section or to show the background first.
        /// </summary>
        ExpendType eExpandType;
        /// <summary>
        /// 是否已经处理过界面展开状态的初始化
        /// </summary>
        bool bHandleLayoutExpandInit;
        private void btnSubscribe_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // For example, with history open (kHistory), one click sets bSubscribeExpend to
                // true, collapses history, leaves the background visible, and sets kSubscribe.
                this.vm.bSubscribeExpend = !this.vm.bSubscribeExpend;
                if (this.vm.bSubscribeExpend)
                {
                    if (this.eExpandType != ExpendType.kUnknow)
                    {
                        this.vm.bHistoryExpend = false;
                        this.historyLayout.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        this.bgLayout.Visibility = Visibility.Visible;
                    }
                    this.subscribeLayout.Visibility = Visibility.Visible;
                    this.eExpandType = ExpendType.kSubscribe;
                    this.vm.CheckRefreshSubcribeList();
                }
                else
                {
                    this.bgLayout.Visibility = Visibility.Collapsed;
                    this.subscribeLayout.Visibility = Visibility.Collapsed;
                    this.eExpandType = ExpendType.kUnknow;
                    // The living animation timer belongs to the subscription list, so it stops
                    // whenever that section closes, here or when history opens.
                    this.vm.livingAminTimer.Stop();
                }
                // The click report is posted whether the section opened or closed.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage( 
                    new Zenterix.MessageBus.CmdReport.ClickEvent(){ sEventKey = "Audience/LeftColumn/Subscribe" });
            }
            catch { }
        }

        private void btnHistory_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Mirror of btnSubscribe_Click for the history section; only opening history from
                // the subscription state stops the animation timer.
                this.vm.bHistoryExpend = !this.vm.bHistoryExpend;
                if (this.vm.bHistoryExpend)
                {
                    if (this.eExpandType != ExpendType.kUnknow)
                    {
                        this.vm.bSubscribeExpend = false;
                        this.subscribeLayout.Visibility = Visibility.Collapsed;
                        this.vm.livingAminTimer.Stop();
                    }
                    else
                    {
                        this.bgLayout.Visibility = Visibility.Visible;
                    }
                    this.historyLayout.Visibility = Visibility.Visible;
                    this.eExpandType = ExpendType.kHistory;
                }
                else
                {
                    // Closing history hides the background too, leaving both sections closed
                    // (kUnknow).
                    this.bgLayout.Visibility = Visibility.Collapsed;
                    this.historyLayout.Visibility = Visibility.Collapsed;
                    this.eExpandType = ExpendType.kUnknow;
                }
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(
                    new Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LeftColumn/History" });
            }
            catch { }
        }
    }
}
