/*
 * Topmost tray popup window bound to MainVM that records whether the mouse is over it. Callers
 * read that state through IsMouseEnter, and the window hides itself when its close button is
 * clicked.
 */
using DaldeVio.ViewModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace DaldeVio.NotifyView
{
    /// <summary>
    /// TrayLivePopupWnd.xaml 的交互逻辑
    /// </summary>
    public partial class TrayLivePopupWnd
    {
        private DispatcherTimer _time;
        private bool _enter;

        public TrayLivePopupWnd()
        {
            InitializeComponent();
            // Shown without taking focus from the active window.
            ShowActivated = false;
            Topmost = true;
            UseLayoutRounding = true;
            DataContext = MainVM.Instance;
            MouseEnter += TrayLivePopupWnd_MouseEnter;
            MouseLeave += TrayLivePopupWnd_MouseLeave;
        }

        private void TrayLivePopupWnd_MouseLeave(object sender, MouseEventArgs e)
        {
            _enter = false;
        }

        private void TrayLivePopupWnd_MouseEnter(object sender, MouseEventArgs e)
        {
            _enter = true;
        }

        public bool IsMouseEnter()
        {
            return _enter;
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            MainVM.Instance.RemoveTrayRedPoint(true);
            // Hide rather than Close, so the same window instance can be shown again.
            Hide();
        }
    }
}
