/*
 * A popup window hosts a mini program page in the embedded web view ProgramHost, with a
 * MiniProgramHostPopViewModel supplying the URL and handling page events. On load the view model
 * is initialized with this window, a script object is installed so page calls reach
 * ViewModel.OnHandleJsCallEvent, the view model's URL is opened, and the heartbeat report starts.
 * The web view's routed events are marked handled and forwarded: navigation requests go to the
 * view model, which can cancel them, window creation goes to the launch report, and document-ready
 * sets the heartbeat state. On unload the heartbeat is set inactive and the view model is
 * uninitialized. ViewModel must be set before the window loads.
 */
using System;
using SynoTec.MiniProgram.Api.Manager;
using SynoTec.MiniProgram.Api.Model;
using SynoTec.MiniProgram.ViewModel;
using System.Windows;
using System.Windows.Input;
using SynoTec.MiniProgram.Report;

using Action = System.Action;

using SynoTec.MiniProgram.UI;
using SynoTec.MiniProgram.Ext;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// PopupIndepWindow.xaml 的交互逻辑
    /// </summary>
    internal partial class PopupIndepWindow : MovableWindow, IJsInvoker
    {
        //鼠标按下标志位
        private bool _mouseDown = false;
        /// <summary>
        /// Created on the first load and kept, so a later Loaded event does not install a second
        /// script object or subscribe onJsCall twice.
        /// </summary>
        private AppletJsCallObject _jsCall;
        private MiniProgramHostPopViewModel _viewModel = null;

        private readonly MiniProgramHeartBeatReport _heartBeatReport = new MiniProgramHeartBeatReport();

        public PopupIndepWindow()
        {
            InitializeComponent();
            MouseLeftButtonDown += OnMouseLeftButtonDown;
            MouseLeftButtonUp += OnMouseLeftButtonUp;
        }

        /// <summary>
        /// The setter makes the view model the DataContext too, so XAML bindings and code always
        /// see the same object.
        /// </summary>
        internal MiniProgramHostPopViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                DataContext = value;
                _viewModel = value;
            }
        }

        /// <summary>
        /// Null when no view model, or no type info on it, has been set.
        /// </summary>
        public ExtMainTypeInfo CurrentExtMainType => ViewModel?.CurrentExtMainTypeInfo;

        public MidExtQuery.ExtMain CurrentExtMain => ViewModel?.CurrentExtMainTypeInfo?.ExtMain;

        private void OnStateChanged(object sender, EventArgs e)
        {
        }


        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Throws if ViewModel was never set; the window is passed in both parameter positions.
            ViewModel.Initialize(this, this);

            if (_jsCall == null)
            {
                _jsCall = new AppletJsCallObject();
                _jsCall.actOnCall += onJsCall;
                ProgramHost.ObjectForScripting = _jsCall;
            }

            ProgramHost.Navigate(ViewModel.GetUrl(), false);

            // The visibility and state handlers are attached only when the heartbeat report
            // initializes successfully for the current type info.
            if (_heartBeatReport.Initialize(CurrentExtMainType))
            {
                IsVisibleChanged += OnIsVisibleChanged;
                StateChanged += OnStateChanged;
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // The heartbeat is set inactive before the view model is torn down.
            _heartBeatReport.UpdateState(false);
            ViewModel.UnInitialize();
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnClickMinimize(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Forwards to the web view and hands back whatever the page function returns.
        /// </summary>
        public object InvokeScript(string functionName, object[] args)
        {
            return ProgramHost.InvokeScript(functionName, args);
        }

        private void onJsCall(string obj)
        {
            ViewModel.OnHandleJsCallEvent(obj);
        }

        private void OnNavigateToUrl(object sender,
            RoutedEventArgs e)
        {
            // Marking the event handled stops it from bubbling further, even when the arguments
            // are not the expected type.
            e.Handled = true;

            if (!(e is BelvaTra.WebViewProxy.Args.NavigateToUrlEventArgs navigateArgs))
                return;

            // A true result from the view model cancels the navigation, so the view model decides
            // which URLs the page may open.
            navigateArgs.CancelNavigate = ViewModel.OnHandleNavigateToUrlEvent(navigateArgs.Url);
        }

        private void OnWindowCreate(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            // Reports the launch against the current type info when the web view signals window
            // creation.
            MiniProgramReportProxy.ReportLaunchMiniProgram(_viewModel.CurrentExtMainTypeInfo);
        }

        private void OnDocumentReady(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            // Document ready is the point at which the heartbeat is set active.
            _heartBeatReport.UpdateState(true);
        }

        public void SetShowInTaskbar(bool show)
        {
            ViewModel.showTaskbar = show;
        }

        public void HandleChangeSize(double height, double width)
        {
            // SizeToContent is switched to Manual first; otherwise content sizing would keep
            // controlling the window size and override the explicit Height and Width.
            SizeToContent = SizeToContent.Manual;
            Height = height;
            Width = width;
        }

        public void CloseWindow()
        {
            // Close is queued asynchronously on the UI thread, so callers on any thread return
            // immediately; any exception from Close is swallowed.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    Close();
                    return;
                }
                catch
                {
                }
                return;
            });
        }


        /// <summary>
        /// True only while DragMove is running inside the mouse-down handler.
        /// </summary>
        public bool IsMouseDown()
        {
            return _mouseDown;
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    _mouseDown = true;
                    // DragMove blocks until the button is released, so _mouseDown stays true for
                    // the whole drag. The catch absorbs DragMove's exception when the button is no
                    // longer pressed.
                    DragMove();
                    _mouseDown = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonUp(e);

                // Cleared again on release in case the drag path was never entered.
                _mouseDown = false;
            }
            catch (Exception)
            {
            }
        }

        public void ShowH5MiniAppPopup(H5PopupPara args)
        {
        }

        public bool AppletIsLiveRoomRelated()
        {
            // Always reports the applet as related to a live room.
            return true;
        }

        public void SetPanelDimensions(double width, double height, bool centenWindow)
        {
        }

        public void ShowEnergyBeanWebWindow(EnergyBeanH5WindowParam param)
        {
        }

        public void ShowAd(string url, Action<int, string> cb)
        {
        }
    }
}
