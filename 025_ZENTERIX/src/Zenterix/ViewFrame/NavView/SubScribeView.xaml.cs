/*
 * Drives a sidebar with two mutually exclusive expandable panels, a subscription list and a watch
 * history, shown over a shared background layer. On first load it builds a history frame from a
 * separately loaded assembly and then decides the initial expanded state. On later runs that state
 * comes from the saved settings. On the first run it comes from the login service's auto-login
 * answer, and if no answer arrives synchronously it waits for a login-server-ready message. The
 * eExpandType field records which panel is open, and the button handlers use it to decide whether
 * to hide the other panel or the background; every toggle also posts a click-report event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using Zenterix.MessageBus.CmdReport;
using Zenterix.ViewFrame.NavView.ViewModel;
using Zenterix.MessageBus.CmdLogin;


namespace Zenterix.ViewFrame.NavView
{
    /// <summary>
    /// SubscribeAndHistoryView.xaml 的交互逻辑
    /// </summary>
    public partial class SubscribeAndHistoryView : UserControl
    {
        SubscribeAndHistoryVM vm;

        public SubscribeAndHistoryView()
        {
            vm = new SubscribeAndHistoryVM();
            this.DataContext = vm;

            InitializeComponent();
            this.UseLayoutRounding = true;
            this.Loaded += SubscribeAndHistoryView_Loaded;
        }

        /// <summary>
        /// bIsFirstUse is cleared in memory before the question is asked, so only the first run in
        /// a process takes this path. The saved file keeps the old value until something calls
        /// SaveSettingsToFile.
        /// </summary>
        private void DoInit()
        {
            try
            {
                NavViewSetting setting = NavViewSetting.Instance();

                if (setting.bIsFirstUse)
                {
                    setting.bIsFirstUse = false;

                    // These locals are captured by the reply callback and change only if that
                    // callback runs before SendMessage returns.
                    bool _bIsAutoLogin = false;
                    bool _bReceiveRsp = false;
                    IsAutoLoginReq req = new IsAutoLoginReq();
                    req.act = (IsAutoLoginRsp args) =>
                    {
                        var rsp = args;
                        _bIsAutoLogin = rsp.bIsAutoLogin;
                        _bReceiveRsp = true;
                    };

                    Zenterix.MessageBus.CommImpl.Impl.SendMessage(req);
                    // When the reply does arrive here, the settings are updated and the layout is
                    // applied at once.
                    if (_bReceiveRsp == true)
                    {
                        // With auto-login the subscription panel opens; otherwise both panels stay
                        // collapsed. History is collapsed in either case.
                        if (_bIsAutoLogin == true)
                        {
                            setting.bHistoryExpend = false;
                            setting.bSubscribeExpend = true;
                        }
                        else
                        {
                            setting.bHistoryExpend = false;
                            setting.bSubscribeExpend = false;
                        }
                        DoInitLayoutExpandState();
                    }
                    else
                    {
                        // 等待LoginServerHasInit消息
                        RegistLoginServerInitMessage();
                    }
                }
                else
                {
                    DoInitLayoutExpandState();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// When the login server reports ready, the handler asks about auto-login again. If that
        /// reply does not arrive before SendMessage returns, isAutoLogin stays false and both
        /// panels stay collapsed. CheckBeginInvokeOnUI runs the layout step inline when already on
        /// the UI thread and otherwise queues it there.
        /// </summary>
        private void RegistLoginServerInitMessage()
        {
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(LoginServerHasInit), (object obj) =>
            {
                try
                {
                    bool isAutoLogin = false;
                    IsAutoLoginReq req = new IsAutoLoginReq();
                    req.act = (IsAutoLoginRsp args) =>
                    {
                        var rsp = args;
                        isAutoLogin = rsp.bIsAutoLogin;
                    };
                    Zenterix.MessageBus.CommImpl.Impl.SendMessage(req);

                    NavViewSetting setting = NavViewSetting.Instance();
                    if (isAutoLogin == true)
                    {
                        setting.bHistoryExpend = false;
                        setting.bSubscribeExpend = true;
                    }
                    else
                    {
                        setting.bHistoryExpend = false;
                        setting.bSubscribeExpend = false;
                    }

                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                    {
                        try
                        {
                            DoInitLayoutExpandState();
                        }
                        catch
                        {
                        }
                    }));
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Applies at most once per view because of bHandleLayoutExpandInit, so a later
        /// LoginServerHasInit changes nothing on screen. Subscription takes precedence: if both
        /// flags were saved as true, only the subscription panel opens and vm.bHistoryExpend is
        /// forced to false. If neither flag is set, nothing is shown and eExpandType stays kUnknow.
        /// </summary>
        private void DoInitLayoutExpandState()
        {
            if (this.bHandleLayoutExpandInit == true)
                return;

            NavViewSetting setting = NavViewSetting.Instance();
            vm.bSubscribeExpend = setting.bSubscribeExpend;
            if (vm.bSubscribeExpend == true)
            {
                vm.bHistoryExpend = false;
                eExpandType = ExpendType.kSubscribe;

                this.bgLayout.Visibility = Visibility.Visible;
                this.subscribeLayout.Visibility = Visibility.Visible;

                // Only the subscription branch asks the view model to fetch a list.
                vm.DoFetchSubcribeList();
            }
            else
            {
                vm.bHistoryExpend = setting.bHistoryExpend;
                if (vm.bHistoryExpend == true)
                {
                    eExpandType = ExpendType.kHistory;

                    this.bgLayout.Visibility = Visibility.Visible;
                    this.historyLayout.Visibility = Visibility.Visible;
                }
            }

            bHandleLayoutExpandInit = true;
        }

        /// <summary>
        /// The history frame is loaded by reflection from a DLL in the application directory; the check
        /// makes repeat Loaded events a no-op.
        /// </summary>
        private void SubscribeAndHistoryView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this._historyFrame != null)
                    return;
                // The DLL path is fixed relative to the application base folder. The first type
                // named Impl must expose a static, parameterless CreateNavHistoryFrame whose
                // result is used as a FrameworkElement. Any exception here, such as a missing DLL,
                // skips DoInit, so the initial expand state is not applied and _historyFrame stays
                // null, letting the next Loaded event try again.
                System.Reflection.Assembly assmly = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Local\Zenterix.HistoryRecord.dll"));
                foreach (var type in assmly.GetTypes())
                {
                    if (type.Name == "Impl")
                    {
                        var method = type.GetMethod("CreateNavHistoryFrame");
                        _historyFrame = method.Invoke(null, null) as FrameworkElement;
                        this.historyFrameGrid.Children.Add(_historyFrame);
                        break;
                    }
                }

                DoInit();
            }
            catch
            {
            }
        }

        /// <summary>
        /// kUnknow means neither panel is open and the background is hidden; kSubscribe and
        /// kHistory mean that panel and the background are visible.
        /// </summary>
        public enum ExpendType
        {
            kUnknow,
            kSubscribe,
            kHistory,
        }
        ExpendType eExpandType = ExpendType.kUnknow;

        FrameworkElement _historyFrame;
        bool bHandleLayoutExpandInit = false;

        /// <summary>
        /// Toggles the subscription panel. Opening from kUnknow only has to show the background.
        /// Opening while history is open hides history instead, because the background is already
        /// showing. For example, from kHistory a click sets bSubscribeExpend to true, hides
        /// history, shows the subscription panel and sets kSubscribe. Closing hides the background
        /// and the panel and stops the view model's livingAminTimer.
        /// </summary>
        private void btnSubscribe_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.bSubscribeExpend = !vm.bSubscribeExpend;
                if (vm.bSubscribeExpend == true)
                {
                    if (eExpandType == ExpendType.kUnknow)
                    {
                        this.bgLayout.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        vm.bHistoryExpend = false;
                        historyLayout.Visibility = Visibility.Hidden;
                    }

                    subscribeLayout.Visibility = Visibility.Visible;
                    eExpandType = ExpendType.kSubscribe;

                    vm.CheckRefreshSubcribeList();
                }
                else
                {
                    this.bgLayout.Visibility = Visibility.Hidden;
                    subscribeLayout.Visibility = Visibility.Hidden;
                    eExpandType = ExpendType.kUnknow;

                    vm.livingAminTimer.Stop();
                }

                // Posted on every toggle, whether opening or closing, with this fixed key.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LeftColumn/Subscribe"
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirrors the subscription handler. Switching away from an open subscription panel also
        /// stops livingAminTimer, the same step the subscription handler takes when it closes.
        /// </summary>
        private void btnHistory_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.bHistoryExpend = !vm.bHistoryExpend;
                if (vm.bHistoryExpend == true)
                {
                    if (eExpandType == ExpendType.kUnknow)
                    {
                        this.bgLayout.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        vm.bSubscribeExpend = false;
                        subscribeLayout.Visibility = Visibility.Hidden;
                        vm.livingAminTimer.Stop();
                    }

                    historyLayout.Visibility = Visibility.Visible;
                    eExpandType = ExpendType.kHistory;
                }
                else
                {
                    this.bgLayout.Visibility = Visibility.Hidden;
                    historyLayout.Visibility = Visibility.Hidden;
                    eExpandType = ExpendType.kUnknow;
                }

                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent
                {
                    sEventKey = "Audience/LeftColumn/History"
                });
            }
            catch
            {
            }
        }

    }
}
