/*
 * Confirmation dialog for becoming a fan, bound to the shared TVViewModel. GiftModelWnd opens it
 * with ShowDialog and calls vm.ToBeFansClick only when sureBtn sets DialogResult to true. The
 * close button sets it to false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Zenterix.WatchFrame.TVView.ViewModel;
namespace Zenterix.WatchFrame.TVView
{
    /// <summary>
    /// ToBeFansWnd.xaml 的交互逻辑
    /// </summary>
	public partial class ToBeFansWnd : Window
	{
        public ToBeFansWnd()
        {
            InitializeComponent();
            this.DataContext = TVViewModel.Instance();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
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
                    // DragMove throws unless the left button is pressed.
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
                // Setting DialogResult closes the window and becomes the return value of
                // ShowDialog.
                DialogResult = true;
            }
            catch (Exception)
            {
            }
        }
    }
}
