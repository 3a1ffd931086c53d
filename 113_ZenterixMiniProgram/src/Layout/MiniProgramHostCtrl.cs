/*
 * Hosts one mini program in the ProgramHost web view and acts as the IJsInvoker through which
 * script functions in its page are called. The constructor builds a view model from the manager's
 * new API invoker and the endpoint config. DoStart creates the host, navigates it, starts
 * heartbeat reporting and reports the launch, and DoStop undoes this. A start requested before
 * Loaded is put off until OnLoaded. The API invoker holds the internal id and the parent layout.
 */
using BelvaTra.Log;
using BelvaTra.WebViewCtrl.Args;
using System;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MiniProgram.Api.Manager;
using Zenterix.MiniProgram.Ext;
using Zenterix.MiniProgram.Report;
using Zenterix.MiniProgram.Util;
using System.Windows.Threading;
using Zenterix.MiniProgram.ViewModel;

namespace Zenterix.MiniProgram.Layout
{
    /// <summary>
    /// MiniProgramHostCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class MiniProgramHostCtrl : UserControl, IJsInvoker
    {
        private MiniProgramHostWndViewModel _viewModel;
        internal MiniProgramHostWndViewModel ViewModel
        {
            set
            {
                this.DataContext = value;
                _viewModel = value;
            }
            get
            {
                return _viewModel;
            }
        }
        public ExtMainTypeInfo CurrentExtMainTypeInfo { get { return this.ViewModel?.CurrentExtMainTypeInfo; } }
        public ZENTERIX.ExtMain CurrentExtMain { get { return this.ViewModel?.CurrentExtMainTypeInfo.ExtMain; } }

        private const string PC_DEFAULT_ENDPOINT_TYPE = "pc_popup";
        /// <summary>
        /// Heartbeat state is fed by visibility changes, document ready and DoStop.
        /// </summary>
        readonly MiniProgramHeartBeatReport _heartBeatReport = new MiniProgramHeartBeatReport();
        public MiniProgramHostCtrl(ExtMainTypeInfo extMainType, string urlParam = "")
        {
            InitializeComponent();
            InitData(extMainType, urlParam);
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Runs the put-off start once; _onLoad stays true, so a later DoStart runs at once.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _onLoad = true;
            if (_willStart)
            {
                DoStart();
                _willStart = false;
            }
        }

        private void InitData(ExtMainTypeInfo extMainType, string urlParam = "")
        {
            var apiInvoker = MiniProgramsManager.TheManager.GetNewMiniProgramApiInvoker(extMainType);
            var config = ExtEndPointConfig.MakeConfigFrom(extMainType);
            this.ViewModel = new MiniProgramHostWndViewModel
            {
                ApiInvoker = apiInvoker,
                CurrentExtMainTypeInfo = extMainType,
                ExtMainConfig = config.CurrentExtConfig,
                UrlParam = urlParam,
            };
            ViewModel.Initialize(this, this);
        }

        /// <summary>
        /// Uninitializes the view model, then gives it a new API invoker, that invoker's type info,
        /// the matching config and the URL parameter, and initializes it again. The web view is
        /// neither recreated nor navigated here.
        /// </summary>
        public void ResetDate(ExtMainTypeInfo extMainType, string urlParam = "")
        {
            this.ViewModel.UnInitialize();
            var apiInvoker = MiniProgramsManager.TheManager.GetNewMiniProgramApiInvoker(extMainType);
            var config = ExtEndPointConfig.MakeConfigFrom(apiInvoker?.GetExtMainTypeInfo());
            this.ViewModel.ApiInvoker = apiInvoker;
            this.ViewModel.CurrentExtMainTypeInfo = apiInvoker.GetExtMainTypeInfo();
            this.ViewModel.ExtMainConfig = config.CurrentExtConfig;
            this.ViewModel.UrlParam = urlParam;
            ViewModel.Initialize(this, this);
        }

        /// <summary>
        /// Active only while Visibility is Visible; DoStart attaches this handler only when
        /// heartbeat initialization succeeds.
        /// </summary>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _heartBeatReport.UpdateState(this.Visibility == Visibility.Visible);
        }

        /// <summary>
        /// _isStart guards against repeated starts and stops, _willStart records a start requested
        /// before Loaded, and _onLoad records that Loaded has fired.
        /// </summary>
        private bool _isStart;
        private bool _willStart;
        private bool _onLoad;
        /// <summary>
        /// A second call while started only logs an error, and a call before Loaded only sets
        /// _willStart. Initialize runs again here after navigation, in addition to the call in
        /// InitData.
        /// </summary>
        public void DoStart()
        {
            if (_isStart)
            {
                Logging.Impl.Error("CreateNewView DoStart ErorrId: " + "0 ");
                return;
            }

            if (!_onLoad)
            {
                _willStart = true;
                return;
            }
            ProgramHost.Create();
            Logging.Impl.Info("CreateNewView DoStart Navigate:" + this.ViewModel.GetUrl());
            ProgramHost.Navigate(this.ViewModel.GetUrl(), false);
            ViewModel.Initialize(this, this);

            if (_heartBeatReport.Initialize(ViewModel.CurrentExtMainTypeInfo.ExtMain))
            {
                IsVisibleChanged += OnIsVisibleChanged;
            }


            MiniProgramReportProxy.ReportLaunchMiniProgram(this.ViewModel.CurrentExtMainTypeInfo.ExtMain);

            _isStart = true;
        }
        /// <summary>
        /// Does nothing unless started; afterwards DoStart can run again at once, because _onLoad
        /// stays true.
        /// </summary>
        public void DoStop()
        {
            if (!_isStart)
                return;
            IsVisibleChanged -= OnIsVisibleChanged;
            _heartBeatReport.UpdateState(false);
            ViewModel.UnInitialize();
            ProgramHost.Destroy();
            _isStart = false;
        }

        public object InvokeScript(string functionName, object[] args)
        {
            return ProgramHost.InvokeScript(functionName, args);
        }

        private void OnNavigateToUrl(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // Only NavigateToUrlEventArgs carry a URL, and the view model's answer decides whether
            // the navigation is cancelled.
            if (!(e is NavigateToUrlEventArgs args))
                return;
            args.CancelNavigate = ViewModel.OnHandleNavigateToUrlEvent(args.Url);
        }

        private void OnDocumentReady(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            _heartBeatReport.UpdateState(true);
        }

        public void SetInternalID(long internalId)
        {
            ViewModel?.ApiInvoker.SetInternalID(internalId);
        }

        /// <summary>
        /// Returns 0 when there is no view model or API invoker.
        /// </summary>
        public Int64 GetInternalID()
        {
            if (ViewModel != null && ViewModel.ApiInvoker != null)
            {
                return ViewModel.ApiInvoker.GetInternalID();
            }

            return 0;
        }
        public void SetParentCtrl(LayoutMangerCtrl parentCtrl)
        {
            ViewModel?.ApiInvoker.SetParentCtrl(parentCtrl);
        }

        public LayoutMangerCtrl GetParentCtrl()
        {
            if (ViewModel != null && ViewModel.ApiInvoker != null)
            {
                return ViewModel.ApiInvoker.GetParentCtrl();
            }
            return null;
        }

        /// <summary>
        /// Changes Visibility only when it differs, which avoids redundant visibility-changed
        /// events.
        /// </summary>
        public  void SetVisable(bool visable)
        {
            if(visable && this.Visibility != Visibility.Visible)
            {
                this.Visibility = Visibility.Visible;
            }

            if (!visable&& this.Visibility !=  Visibility.Collapsed)
            {

                this.Visibility = Visibility.Collapsed;
            }
        }
    }
}
