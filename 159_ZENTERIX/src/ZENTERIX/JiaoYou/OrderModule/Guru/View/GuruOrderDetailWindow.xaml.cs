/*
 * Detail window for a guru order, bound to a GuruDetailVM handed in through SetDataContext. A
 * 30-second DispatcherTimer ticks on the UI thread and tells the current view model that countdown
 * time has passed. Closing only hides the window, so the same instance can be shown again with
 * another view model. Accept and Cancel run the view model's commands with the owner window as
 * their parameter, and do nothing until a view model is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    /// <summary>
    /// GuruOrderDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GuruOrderDetailWindow : Window
    {
        /// <summary>
        /// Started in the constructor, so ticks begin before any view model is set; the ?. in the
        /// handler makes those early ticks no-ops.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _countDownTimer = new System.Windows.Threading.DispatcherTimer();

        private GuruDetailVM _vm = null;
        public GuruOrderDetailWindow()
        {
            InitializeComponent();
            this._countDownTimer.Interval = new TimeSpan(0, 0, 30);
            this._countDownTimer.Tick += CountDownTimerOnElapsed;
            this._countDownTimer.Start();
        }

        private void CountDownTimerOnElapsed(object sender, EventArgs e) => this._vm?.CountDownTimeElapsed();

        public void SetDataContext(GuruDetailVM vm)
        {
            this._vm = vm;
            this.DataContext = this._vm;
            // Restarting the timer makes the first tick for the new view model arrive a full 30
            // seconds after the swap.
            this._countDownTimer.Stop();
            this._countDownTimer.Start();
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (Exception)
            {
            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The window is hidden rather than closed, so it stays reusable through
            // SetDataContext.
            this.Hide();
        }

        private void AcceptBtnClicked(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                // The owner window is the command parameter; a null command is skipped.
                _vm.OnAcceptCommand?.Execute(this.Owner);
            }
        }
        private void CancelBtnClicked(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                _vm.OnCancelCommand?.Execute(this.Owner);
            }
        }
    }
}
