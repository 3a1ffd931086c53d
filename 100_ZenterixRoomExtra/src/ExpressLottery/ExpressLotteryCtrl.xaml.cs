/*
 * A WPF user control that binds to the shared view model singleton and keeps its two countdowns
 * ticking. Two one-second timers each hand work to the UI thread, take the whole seconds elapsed
 * since a stored tick count and write what is left into a refresh property. When a countdown
 * passes its end, that countdown's values drop to zero and the view model's box state is
 * recomputed from its current fields. Start requests and the text block click go to the view
 * model.
 */
using BelvaTra.Dispatcher;
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.RoomExtra.ExpressLottery
{
    /// <summary>
    /// ExpressLotteryCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class ExpressLotteryCtrl : UserControl
    {
        private Timer _checkTimer;
        private Timer _checkTimer2;

        private ExpressLotteryViewModel vm;

        public ExpressLotteryCtrl()
        {
            _checkTimer = new Timer();
            _checkTimer2 = new Timer();

            try 
            {
                InitializeComponent();
                // If InitializeComponent or Instance() throws, the empty catch swallows it and
                // neither timer is started.
                DataContext = vm = ExpressLotteryViewModel.Instance();

                _checkTimer.Interval = 1000;
                _checkTimer.Elapsed += CheckTimer_Elapsed;
                _checkTimer.Start();

                _checkTimer2.Interval = 1000;
                _checkTimer2.Elapsed += CheckTimer_Elapsed2;
                _checkTimer2.Start();
            }
            catch (Exception) 
            {
            }
        }

        public void DoStart(object o)
        {
            vm.DoStart(o);
        }

        private void CheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so the view model is
                // only touched inside the UI-thread callback.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if (vm.iRemainTime > 0)
                    {
                        // Integer division keeps whole seconds: with iRemainTick 10,000 and a
                        // current tick of 13,500, iDuration is 3, so an iRemainTime of 60 shows
                        // 57.
                        long iDuration = (long)(Win32.GetTickCount64() - (ulong)vm.iRemainTick) / 1000;
                        // At exactly zero left the display shows 0, and the reset and SetIsBigBox
                        // happen on the next tick.
                        if (iDuration <= vm.iRemainTime)
                        {
                            vm.iRemainRefreshTime = vm.iRemainTime - (int)iDuration;
                        }
                        else
                        {
                            vm.iRemainRefreshTime = vm.iRemainTime = 0;

                            //倒计时结束以后刚好提交该月幸运值  需要刷新一遍状态  防止服务同步状态有延迟
                            vm.SetIsBigBox(
                             vm.iBoxFlag, vm.iRemainTime, vm.iRemainTime2,
                             vm.iJackpotStatus, vm.iJackpotStatus2, vm.iNextTimestamp, vm.iNextTimestamp2);
                        }
                    }
                });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same steps as CheckTimer_Elapsed, using the second set of countdown fields.
        /// </summary>
        private void CheckTimer_Elapsed2(object sender, ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if (vm.iRemainTime2 > 0)
                    {
                        long iDuration = (long)(Win32.GetTickCount64() - (ulong)vm.iRemainTick2) / 1000;
                        if (iDuration <= vm.iRemainTime2)
                        {
                            vm.iRemainRefreshTime2 = vm.iRemainTime2 - (int)iDuration;
                        }
                        else
                        {
                            vm.iRemainRefreshTime2 = vm.iRemainTime2 = 0;

                            //倒计时结束以后刚好提交该月幸运值  需要刷新一遍状态  防止服务同步状态有延迟
                            vm.SetIsBigBox(
                             vm.iBoxFlag, vm.iRemainTime, vm.iRemainTime2,
                             vm.iJackpotStatus, vm.iJackpotStatus2, vm.iNextTimestamp, vm.iNextTimestamp2);
                        }
                    }
                });
            }
            catch
            {
            }
        }

        private void Tb_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Sends the click to the singleton's MainBtnClickCmd with a new object as its
            // parameter.
            ExpressLotteryViewModel.Instance().MainBtnClickCmd.Execute(new object());
        }
    }
}
