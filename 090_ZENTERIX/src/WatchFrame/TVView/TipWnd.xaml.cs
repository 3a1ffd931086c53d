/*
 * Modal, draggable message window. ShowWnd puts the given text into tipText, makes the main window
 * the owner and blocks until the window is closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.WatchFrame.TVView
{
	public partial class TipWnd : Window
	{
        public TipWnd()
        {
            InitializeComponent();
        }

        public void ShowWnd(string text)
        {
            try
            {
                // Null or empty text returns without showing anything, so no blank tip appears.
                if (String.IsNullOrEmpty(text))
                {
                    return;
                }
                this.tipText.Text = text;
                Owner = System.Windows.Application.Current.MainWindow;
                // Exceptions are swallowed, including the one thrown when ShowWnd is called a
                // second time on the same instance.
                ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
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
