using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using DaldeVio.Module.Watch;
using DaldeVio.ViewModel;
using DaldeVio.Web2;
using VelreNex.SolvoVo;
using static DaldeVio.ViewModel.MainVM;

namespace DaldeVio
{
    /// <summary>
    /// The client's main window: title bar, left navigation and the page area, where the web
    /// process draws the pages and the live room plays.
    /// </summary>
    public partial class MainWindow : Window
    {
        public TopWindow TopWindow { get; private set; }

        public MainWindow()
        {
            InitializeComponent();
            MainVM.Instance.HyClientMainWindow = this;
            // Web2Container moves itself between this grid and the full-screen window.
            Web2Helper.Instance.g_pageContainer = PageContainer;
            // Made before the first Show, so it follows the window from its first appearance.
            TopWindow = new TopWindow(this);
            MainVM.Instance.PropertyChanged += MainVM_PropertyChanged;
            Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                WatchProxy.Instance.Init(this);
                MsgService.PostMsg(new EnterHomePage());
                // The network starts after the window is queued; the config waits for it.
                Task.Delay(2000).ContinueWith(t => MainVM.Instance.ReqAppConfig());
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Brings the window back from the tray, the task bar or behind other windows.
        /// </summary>
        public void DoShowWindow()
        {
            Show();
            if (WindowState == WindowState.Minimized)
            {
                WindowState = WindowState.Normal;
            }
            Activate();
        }

        private void MainVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(MainVM.ModeTag) || e.PropertyName == nameof(MainVM.bWeb2Visible) || e.PropertyName == nameof(MainVM.bAudience))
            {
                Helper.InvokeOnUIAsync(UpdatePageArea);
            }
        }

        private void UpdatePageArea()
        {
            try
            {
                var vm = MainVM.Instance;
                watchLayout.Visibility = vm.ModeTag == PageModeTag.Mode_Watch ? Visibility.Visible : Visibility.Collapsed;
                web2Container.Visibility = vm.bWeb2Visible ? Visibility.Visible : Visibility.Collapsed;
                gameCenterGrid.Visibility = vm.ModeTag == PageModeTag.Mode_Game ? Visibility.Visible : Visibility.Collapsed;
                anchorLayout.Visibility = vm.bAudience ? Visibility.Collapsed : Visibility.Visible;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
