/*
 * Shows a draggable window bound to the shared TVViewModel singleton. It has a close button and a
 * clickable area that opens a fixed web page. Closing it activates the application main window
 * again. Every handler swallows its exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.Utility.DebugInfo;

using Zenterix.WatchFrame.TVView.ViewModel;

namespace Zenterix.WatchFrame.TVView
{
    /// <summary>
    /// ResultWnd.xaml 的交互逻辑
    /// </summary>
	public partial class ResultWnd : Window
	{
        public ResultWnd()
        {
            InitializeComponent();
            this.DataContext = TVViewModel.Instance();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                // The main window is activated after the close so that input returns to it.
                Application.Current.MainWindow.Activate();
            }
            catch (Exception)
            {
            }
        }
        private void GoTVPlayInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string url = "https://blog.example/product/131";
                if (url.Length > 0)
                {
                    // A failure to launch the page is caught and ignored.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url));
                }
            }
            catch (Exception)
            {
            }
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                // DragMove works only while the left button is pressed, and this check avoids the
                // exception it would throw otherwise.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
