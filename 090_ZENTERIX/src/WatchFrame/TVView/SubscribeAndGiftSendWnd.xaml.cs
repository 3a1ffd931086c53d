/*
 * Confirmation dialog bound to the shared TVViewModel. The sure button sets DialogResult to true
 * and the close button sets it to false, which ends ShowDialog with that value for the caller. It
 * must be opened with ShowDialog, because setting DialogResult on a window shown any other way
 * throws, and that exception is swallowed here.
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
    /// SubscribeAndGiftSendWnd.xaml 的交互逻辑
    /// </summary>
	public partial class SubscribeAndGiftSendWnd : Window
	{
        public SubscribeAndGiftSendWnd()
        {
            InitializeComponent();
            this.DataContext = TVViewModel.Instance();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult also closes the window, so no Close call is needed.
                DialogResult = false;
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
        private void sureBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
            }
            catch (Exception)
            {
            }
        }
    }
}
