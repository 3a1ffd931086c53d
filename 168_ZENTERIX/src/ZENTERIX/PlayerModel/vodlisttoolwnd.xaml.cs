/*
 * Backs a window that lists matches from the shared VodListViewModel and plays the one the user
 * picks. LoadList fills the view model and records its first entry as current. The radio-button
 * handler then starts playback only when a different entry is chosen. The constructor also
 * measures the screen scale once, into a static field.
 */
using Zenterix.MessageBus.CmdWin;
using Zenterix.PlayerModel.Model;
using Zenterix.PlayerModel.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PlayerModel
{
    /// <summary>
    /// Interaction logic for VodListToolWnd.xaml
    /// </summary>
    public partial class VodListToolWnd : Window
    {
        private VodListModel _currentModel;

        /// <summary>
        /// This is static, so every window shares one value. It stays 1.0 if the measurement fails.
        /// </summary>
        public static double dDpiScale = 1.0f;

        public VodListToolWnd()
        {
            InitializeComponent();
            this.DataContext = VodListViewModel.Instance;

            //dpi缩放
            try
            {
                // The screen device context is released before the division. A capability value of
                // 144 gives a scale of 1.5.
                IntPtr dc = Win32.GetDC(IntPtr.Zero);
                if (dc != IntPtr.Zero)
                {
                    int deviceCaps = Win32.GetDeviceCaps(dc, 88);
                    Win32.ReleaseDC(IntPtr.Zero, dc);
                    dDpiScale = (double)deviceCaps / 96.0;


                }
            }
            catch (Exception)
            {
            }
        }

        public void LoadList(string title, List<string> url_list)
        {
            VodListViewModel.Instance.LoadList(title, url_list);
            var matches = VodListViewModel.Instance.vMatches;
            // Tracking the first entry here stops a click on the already selected first match from
            // restarting it.
            _currentModel = matches.Count > 0 ? matches[0] : null;
        }

        private void OnMatchSelect(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            VodListModel m = rb?.Tag as VodListModel;
            if (m == null) return;
            else if (_currentModel != null && _currentModel == m) return;

            _currentModel = m;
            VodListViewModel.Instance.Play(m);
        }

        private void OnPanelToggleClick(object sender, RoutedEventArgs e)
        {
            // Toggles the match panel and swaps which of the open or close buttons is showing, so
            // exactly one of the two is visible.
            if (MatchPanel.Visibility == Visibility.Visible)
            {
                PanelOpen.Visibility = Visibility.Visible;
                PanelClose.Visibility = Visibility.Collapsed;
                MatchPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                PanelOpen.Visibility = Visibility.Collapsed;
                PanelClose.Visibility = Visibility.Visible;
                MatchPanel.Visibility = Visibility.Visible;
            }
        }
    }
}
