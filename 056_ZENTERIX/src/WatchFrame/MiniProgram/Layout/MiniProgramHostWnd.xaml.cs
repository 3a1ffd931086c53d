/*
 * Window that hosts one mini program's page in a web view and serves as its script invoker. On
 * load it initializes the view model with itself and navigates to the view model's URL. If the
 * heartbeat report accepts the mini program, it starts feeding the report visibility and minimize
 * changes. Unloading marks the report inactive and uninitializes the view model. The view model
 * decides whether each navigation request is cancelled.
 */
using System;
using System.Windows;
using Zenterix.UiComponent.WebView.Args;
using Zenterix.WatchFrame.MiniProgram.Api.Manager;
using Zenterix.WatchFrame.MiniProgram.Report;
using Zenterix.WatchFrame.MiniProgram.ViewModel;

namespace Zenterix.WatchFrame.MiniProgram.Layout
{
    internal partial class MiniProgramHostWnd : IJsInvoker
    {
        private MiniProgramHostWndViewModel _viewModel;
        private readonly MiniProgramHeartBeatReport _heartBeatReport = new MiniProgramHeartBeatReport();
        /// <summary>
        /// Setting ViewModel also sets DataContext. It must be assigned before the window loads,
        /// because OnLoaded uses it without a null check.
        /// </summary>
        public MiniProgramHostWndViewModel ViewModel
        {
            get => _viewModel;
            set {
                DataContext = value;
                _viewModel = value;
            }
        }
        
        public ZENTERIX.ExtMain CurrentExtMain => ViewModel?.CurrentExtMain;

        public MiniProgramHostWnd()
        {
            InitializeComponent();
        }

        void OnStateChanged(object sender, EventArgs e)
        {
            // Minimized counts as inactive; normal or maximized counts as active.
            _heartBeatReport.UpdateState(WindowState != WindowState.Minimized);
        }

        void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _heartBeatReport.UpdateState(Visibility == Visibility.Visible);
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {            
            ViewModel.Initialize(this);
            ProgramHost.Navigate(ViewModel.GetUrl());

            // These handlers are attached only when the report accepts the mini program.
            // OnDocumentReady and OnUnloaded update the state either way.
            if (_heartBeatReport.Initialize(CurrentExtMain))
            {
                IsVisibleChanged += OnIsVisibleChanged;
                StateChanged += OnStateChanged;
            }
        }

        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Reports inactive before the view model is torn down.
            _heartBeatReport.UpdateState(false); 
            ViewModel.UnInitialize();
        }

        void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void OnClickMinimize(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }        

        /// <summary>
        /// 调用Js脚本
        /// </summary>
        /// <param name="functionName">脚本Function名称</param>
        /// <param name="args">参数</param>
        /// <returns></returns>
        public object InvokeScript(string functionName, params object[] args)
        {
            return ProgramHost.InvokeScript(functionName, args);
        }

        private void OnNavigateToUrl(object sender, RoutedEventArgs e)
        {
            // Marks the event handled; a true result from the view model cancels the navigation.
            e.Handled = true;
            if (e is NavigateToUrlEventArgs args)
            {
                args.CancelNavigate = ViewModel.OnHandleNavigateToUrlEvent(args.Url);
            }
        }

        /// <summary>
        /// WebView新建窗口
        /// </summary>
        private void OnWindowCreate(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // A new-window request from the web view is only reported as a launch of the current
            // mini program; no window is opened here.
            MiniProgramReportProxy.ReportLaunchMiniProgram(_viewModel.CurrentExtMain);
        }

        /// <summary>
        /// WebView窗口内容已加载
        /// </summary>
        private void OnDocumentReady(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            _heartBeatReport.UpdateState(true);
        }
    }
}
