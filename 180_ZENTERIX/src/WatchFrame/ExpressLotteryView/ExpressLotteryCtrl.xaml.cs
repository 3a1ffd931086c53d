/*
 * Code-behind for a WPF control bound to the shared ExpressLotteryViewModel. Two one-second timers
 * run local countdowns for the view-model's two remaining-time values. Each tick moves to the UI
 * thread through MvvmLight's DispatcherHelper and recomputes the time left from a stored tick
 * baseline. When a countdown passes its end, the handler zeroes it and passes the view-model's
 * current flags, times and timestamps back to SetIsBigBox. The mouse handlers recolour the text
 * element Tb and send a click to the view-model's main command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Zenterix.WatchFrame.ExpressLotteryView.ViewModel;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Media.Effects;

namespace Zenterix.WatchFrame.ExpressLotteryView
{
    /// <summary>
    /// ExpressLotteryCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class ExpressLotteryCtrl : UserControl
    {
        /// <summary>
        /// System.Timers timers raise Elapsed on a thread-pool thread, so both handlers marshal to
        /// the UI thread before they touch the view-model.
        /// </summary>
        private System.Timers.Timer _checkTimer = new System.Timers.Timer();
        private System.Timers.Timer _checkTimer2 = new System.Timers.Timer();
        ExpressLotteryViewModel vm = null;

        SolidColorBrush HoverColorBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 153, 0));  //橙色
        SolidColorBrush NormalColorBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(119, 119, 119));  //深灰色

        public ExpressLotteryCtrl()
        {
            try
            {
                InitializeComponent();
                // The bindings and the timer handlers use the same view-model instance that
                // ExpressImpl forwards start and push calls to.
                DataContext = vm = ExpressLotteryViewModel.Instance();

                _checkTimer.Interval = 1000;
                _checkTimer.Elapsed += CheckTimer_Elapsed;
                _checkTimer.Start();

                _checkTimer2.Interval = 1000;
                _checkTimer2.Elapsed += CheckTimer_Elapsed2;
                _checkTimer2.Start();
            }
            catch (Exception e)
            {

            }
            return;
        }

        private void CheckTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (vm.iRemainTime > 0)
                    {
                        // The tick difference is cast to int and then divided by 1000. For
                        // example, iRemainTime 10 with 4500 ticks elapsed gives value 4 and a
                        // shown remainder of 6; at 11000 elapsed, value 11 exceeds 10 and the else
                        // branch runs.
                        int value = (int)(Win32.GetTickCount64() - vm.iRemainTick) / 1000;
                        //这里计算出来的倒计时时间可能会比服务器传过来的倒计时期间短，为了避免不会到0就归零了
                        if (value <= vm.iRemainTime)
                        {
                            vm.iRemainRefreshTime = vm.iRemainTime - value;
                            return;
                        }
                        else
                        {
                            // Zeroing iRemainTime also makes the outer check fail on later ticks,
                            // so this reset and the SetIsBigBox call happen once, until
                            // iRemainTime is set positive again.
                            vm.iRemainRefreshTime = vm.iRemainTime = 0;
                            vm.SetIsBigBox(vm.iBoxFlag, vm.iRemainTime, vm.iRemainTime2, vm.iJackpotStatus, vm.iJackpotStatus2, vm.iNextTimestamp, vm.iNextTimestamp2);
                        }
                    }
               }
                );
            }
            catch
            {
            }
            return;
        }

        private void CheckTimer_Elapsed2(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (vm.iRemainTime2 > 0)
                    {
                        // This handler works like CheckTimer_Elapsed but uses iRemainTick2 and
                        // iRemainTime2. SetIsBigBox still receives both countdown values, so
                        // either timer reaching zero also reports the other one's current value.
                        int value = (int)(Win32.GetTickCount64() - vm.iRemainTick2) / 1000;
                        //这里计算出来的倒计时时间可能会比服务器传过来的倒计时期间短，为了避免不会到0就归零了
                        if (value <= vm.iRemainTime2)
                        {
                            vm.iRemainRefreshTime2 = vm.iRemainTime2 - value;
                            return;
                        }
                        else
                        {
                            vm.iRemainRefreshTime2 = vm.iRemainTime2 = 0;
                            vm.SetIsBigBox(vm.iBoxFlag, vm.iRemainTime, vm.iRemainTime2, vm.iJackpotStatus, vm.iJackpotStatus2, vm.iNextTimestamp, vm.iNextTimestamp2);
                        }
                    }
                }
                );
            }
            catch
            {
            }
            return;
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            Tb.Foreground = HoverColorBrush;
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            Tb.Foreground = NormalColorBrush;
        }

        private void Tb_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The command receives a new, empty object as its parameter.
            ExpressLotteryViewModel.Instance().MainBtnClickCmd.Execute(new object());
        }

        private void Tb_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Hand;
        }
    }
}
