/*
 * Code-behind for a confirm-or-cancel dialog bound to the shared TVViewModel. The sure button sets
 * DialogResult to true and the close button sets it to false, which ends a ShowDialog call with
 * that result. Dragging with the left button moves the window.
 */
using Zenterix.WatchFrame.TVView.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.WatchFrame.TVView
{
    /// <summary>
    /// BeanNotEnough.xaml 的交互逻辑
    /// </summary>
    public partial class BeanNotEnough : Window
    {
        public BeanNotEnough()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult closes the window only when it was opened with ShowDialog;
                // otherwise WPF throws InvalidOperationException, which the catch absorbs.
                this.DialogResult = false;
                return;
            }
            catch (System.Exception ex)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (System.Exception ex)
            {
            }
        }

        private void sureBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = true;
            }
            catch
            {
            }
        }

    }
}
