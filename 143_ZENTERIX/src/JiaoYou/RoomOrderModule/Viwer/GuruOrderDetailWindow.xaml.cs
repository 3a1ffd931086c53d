/*
 * Order detail window for a GuruDetailVM that can be swapped in through SetDataContext. A
 * DispatcherTimer started in the constructor calls the current view model's CountDownTimeElapsed
 * every 30 seconds on the UI thread. Until a view model is set, each tick does nothing. Accept and
 * cancel pass the owner window to the view model's commands, and closing only hides the window.
 */
extern alias order;
using System;
using System.Windows;
using System.Windows.Controls;

using Zenterix.JiaoYouOrder.ViewModel;

using Zenterix.JiaoYou.RoomOrderModule.ViewModel;
using System.Windows.Input;
using System.Windows.Threading;
using Zenterix.JiaoYouOrder.UI;
using GuruDetailVM = order::Zenterix.OrderModule.ViewModel.GuruDetailVM;

namespace Zenterix.JiaoYou.RoomOrderModule.Viwer
{
    /// <summary>
    /// GuruOrderDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GuruOrderDetailWindow : Window
    {
        private DispatcherTimer _countDownTimer = new DispatcherTimer();
        private GuruDetailVM _vm;
        public GuruOrderDetailWindow()
        {
            InitializeComponent();
            _countDownTimer.Interval = new TimeSpan(0,0,30);
            _countDownTimer.Tick += CountDownTimerOnElapsed;
            _countDownTimer.Start();
        }

        private void CountDownTimerOnElapsed(object sender, EventArgs e)
        {
            _vm?.CountDownTimeElapsed();
        }
        public void SetDataContext(GuruDetailVM vm)
        {
            _vm = vm;
            DataContext = _vm;
            // Restarting the timer means the first tick for a newly assigned view model comes a
            // full 30 seconds after the swap.
            _countDownTimer.Stop();
            _countDownTimer.Start();
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left button is not pressed; the check and the empty
                // catch keep a click on the title from failing.
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {

            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            Hide();

        }

        private void AcceptBtnClicked(object sender, RoutedEventArgs e)
        {
            if(_vm!=null)
                _vm.OnAcceptCommand?.Execute(Owner);

        }

        private void CancelBtnClicked(object sender, RoutedEventArgs e)
        {
            if(_vm!=null)
                _vm.OnCancelCommand?.Execute(Owner);
        }
    }
}
