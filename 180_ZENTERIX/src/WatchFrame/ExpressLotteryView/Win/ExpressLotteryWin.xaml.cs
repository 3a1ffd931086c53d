/*
 * Hosts the lottery view in a window whose DataContext is the view model returned by
 * ExpressLotteryViewModel.Instance(). Child controls inherit that DataContext and read it on
 * Loaded. The user can drag the window with the left mouse button and close it with a button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.WatchFrame.ExpressLotteryView.ViewModel;
using System.Windows.Threading;




namespace Zenterix.WatchFrame.ExpressLotteryView.Win
{
    /// <summary>
    /// Interaction logic for ExpressLotteryWin.xaml
    /// </summary>
    public partial class ExpressLotteryWin : Window
    {
        ExpressLotteryViewModel vm = null;
        public ExpressLotteryWin()
        {
            try
            {

                this.InitializeComponent();


                // Set after InitializeComponent, so child controls see the view model as
                // DataContext by the time their Loaded events fire.
                this.DataContext = vm = ExpressLotteryViewModel.Instance(); ;
            }
            catch (Exception)
            {
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {       
                // WPF's DragMove throws unless the left button is pressed, so it is called only
                // while the button is down.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch
            {

            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from closing is swallowed.
                Close();
            }
            catch
            {

            }
        }
    }
}
