/*
 * Summary window that the user can drag by holding the left mouse button and that closes from its
 * close button.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.CloudGame.Module.Live
{
    /// <summary>
    /// LiveSummaryWnd.xaml 的交互逻辑
    /// </summary>
    public partial class LiveSummaryWnd : Window
    {
        public LiveSummaryWnd()
        {
            InitializeComponent();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // The pressed check avoids DragMove's exception on a released button, and the
                // empty catch drops any other failure.
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (Exception)
            {
            }
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
