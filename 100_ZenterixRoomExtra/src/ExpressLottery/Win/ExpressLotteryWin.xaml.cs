/*
 * Code-behind for the express lottery window. The constructor loads the XAML, turns on layout
 * rounding and sets the data context to the object returned by ExpressLotteryViewModel.Instance(),
 * also kept in a field. A left-button press on the window drags it, and the close handler shuts
 * it; failures in each step are swallowed.
 */
using System.Windows;
using System.Windows.Input;
using System;
namespace Zenterix.RoomExtra.ExpressLottery.Win
{
    /// <summary>
    /// ExpressLotteryWin.xaml 的交互逻辑
    /// </summary>
    public partial class ExpressLotteryWin : Window
    {
        private ExpressLotteryViewModel vm;
        public ExpressLotteryWin()
        {
            try
            {
                InitializeComponent();
				// Layout rounding snaps element bounds to whole pixels, which keeps bitmap images
				// and thin edges sharp.
				this.UseLayoutRounding = true;
                // The field and the DataContext refer to the same view model object.
                this.DataContext = vm = ExpressLotteryViewModel.Instance();
            }
            catch (System.Exception)
            {
            }           
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is held down, so the state is checked
                // first.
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
                this.Close();
            }
            catch
            {

            }
        }
    }
}
