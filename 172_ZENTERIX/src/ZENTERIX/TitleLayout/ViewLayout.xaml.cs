/*
 * Code-behind for the title bar. On load it fills its placeholder panels with the settings,
 * history, subscription and search views, attaches a login view built by reflection from a plug-in
 * assembly, starts a bobbing animation on the play-together "new" icon, and posts a request to
 * check for update notices. Button handlers forward to view-model singletons, and the association
 * click also posts a report event.
 */
using Zenterix.HistoryRecord;
using Zenterix.MessageBus;
using Zenterix.Setting;
using Zenterix.Subscribe;
using Zenterix.TitleLayout.SearchCtrl;
using Zenterix.TitleLayout.ViewModel;
using System;
using System.Reflection;
using System.Timers;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.TitleLayout
{
    /// <summary>
    /// ViewLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ViewLayout : UserControl
    {
        public ViewLayout()
        {
            vm = new TitleViewModel();
            DataContext = vm;
            InitializeComponent();
            this.Loaded += OnLoaded;
        }

        private TitleViewModel vm;
        FrameworkElement _loginView = null;

        //New icon
        Timer _newIcoTime = null;
        int _iNewIcoState;
        int _iMax = 3;
        private void _playTogetherNewIcoInit()
        {
            string result = "0";
            ConfigXmlSet.getConfig(out result, "hasClickNewPlayTogetherIco", "0", "DaldeVio.config.xml");
            // The icon shows only when the stored value is "0". Any value other than "1" still
            // starts the timer, which then stops on its first tick if the icon is hidden.
            vm.playTogetherNewIcoVisible = result == "0" ? true : false;
            if (_newIcoTime == null && result != "1")
            {
                _newIcoTime = new Timer();
                _newIcoTime.Interval = 100;
                _newIcoTime.Elapsed += (object s, ElapsedEventArgs arg) =>
                 {
                     if (vm.playTogetherNewIcoVisible == false)
                     {
                         _newIcoTime.Stop();
                     }
                     // One cycle is eight 100 ms ticks. From 0 the state goes 1, 2, 3 (Top +2
                     // each), then 4 exceeds _iMax and flips to -4 (Top -2), then -3, -2, -1 (Top
                     // -2 each), then 0 (Top +2). Top offsets run +2, +4, +6, +4, +2, 0, -2, 0, so
                     // the icon ends each cycle where it began.
                     if (_iNewIcoState >= 0)
                     {
                         if (++_iNewIcoState <= _iMax)
                         {
                             vm.playTogetherNewIcoMargin = new Thickness(vm.playTogetherNewIcoMargin.Left, vm.playTogetherNewIcoMargin.Top + 2, vm.playTogetherNewIcoMargin.Right, vm.playTogetherNewIcoMargin.Bottom);
                         }
                         else
                         {
                             _iNewIcoState = 0 - _iNewIcoState;
                             vm.playTogetherNewIcoMargin = new Thickness(vm.playTogetherNewIcoMargin.Left, vm.playTogetherNewIcoMargin.Top - 2, vm.playTogetherNewIcoMargin.Right, vm.playTogetherNewIcoMargin.Bottom);
                         }
                     }
                     else
                     {
                         if (++_iNewIcoState < 0)
                         {
                             vm.playTogetherNewIcoMargin = new Thickness(vm.playTogetherNewIcoMargin.Left, vm.playTogetherNewIcoMargin.Top - 2, vm.playTogetherNewIcoMargin.Right, vm.playTogetherNewIcoMargin.Bottom);
                         }
                         else
                         {
                             vm.playTogetherNewIcoMargin = new Thickness(vm.playTogetherNewIcoMargin.Left, vm.playTogetherNewIcoMargin.Top + 2, vm.playTogetherNewIcoMargin.Right, vm.playTogetherNewIcoMargin.Bottom);
                         }
                     }
                 };
                _newIcoTime.Start();
            }
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception here skips every later step, including the login view and the
                // update-notice message, and is swallowed.
                SettingImpl.CreateCtrlView(SettingLayout);
                HistoryImpl.CreateCtrlView(HistoryLayout);
                SubscribeImpl.CreateCtrlView(SubscribeLayout);
                SearchImpl.CreateCtrlView(SearchLayout);
                this._loadZenterixLoginAssembly();
                this._loadZenterixImExAssembly();

                this._playTogetherNewIcoInit();
                CommImpl.Impl.PostMessage(new MessageBus.CmdWin.toCheckUpdateNotice());
            }
            catch (Exception)
            { }
        }

        private void _loadZenterixLoginAssembly()
        {
            try
            {
                // A set _loginView means the login view is already attached, so a repeated Loaded
                // event does not load it again.
                if (this._loginView != null) return;
                // The path uses the application's base folder, not the process working directory.
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Zenterix.Login.dll");
                Assembly assembly = Assembly.LoadFile(path);
                Type[] types = assembly.GetTypes();
                foreach (Type type in types)
                {
                    // The first type named Impl, in any namespace, is used. CreateView is invoked
                    // with a null target and no arguments, so it must be a public static method
                    // with no parameters.
                    if (type.Name == "Impl")
                    {
                        MethodInfo method = type.GetMethod("CreateView");
                        // If the result is not a FrameworkElement, the cast gives null and Add
                        // throws. The catch swallows that, _loginView stays null, and the next
                        // load tries again.
                        this._loginView = method.Invoke(null, null) as FrameworkElement;

                        this.LoginLayout.Children.Add(this._loginView);
                        break;
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void _loadZenterixImExAssembly()
        { }

        private void OnClickedVideoMgr(object sender, RoutedEventArgs e)
        {
            try
            {
                VideoMgrVM.Instance().DoVideoMgr();
            }
            catch
            {}
        }

        private void OnClickedAssociation(object sender, RoutedEventArgs e)
        {
            try
            {
                // OpenAssociationWnd catches its own errors, so the report below is posted even
                // when the plug-in fails to load.
                AssociationVM.Instance().OpenAssociationWnd();

                MessageBus.CmdReport.ReportEvent report = new MessageBus.CmdReport.ReportEvent();
                report.sEventKey = "click/audience/topcolumn/guild";
                CommImpl.Impl.PostMessage(report);
            }
            catch{}
        }
    }
}
