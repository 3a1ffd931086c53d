/*
 * Runs a reward-notice countdown through the RewardNoticeVM singleton. On a Loaded while
 * bInitReward is false, it gives the model start and stop callbacks, creates a one-second
 * repeating timer once per instance, and starts it through the model. Each tick decrements
 * iNoticeDuration; reaching zero sends the reward ad task and stops the timer. bInitReward on the
 * shared model blocks re-registration until Unloaded clears it.
 */
using Zenterix.WatchPageEx.ViewModel;

using BelvaTra.Log;

using System;
using System.Windows.Controls;

namespace Zenterix.WatchPageEx.Advertise.View.RewardAdv
{
    /// <summary>
    /// RewardNoticeView.xaml 的交互逻辑
    /// </summary>
    public partial class RewardNotice : UserControl
    {
        private System.Timers.Timer _noticeTimer;
        private RewardNoticeVM _vm;
        public RewardNotice()
        {
            try
            {
                InitializeComponent();

                System.Windows.RoutedEventHandler loadHandler = RewardNotice_Loaded;
                System.Windows.RoutedEventHandler unloadHandler = RewardNotice_Unloaded;

                this.Loaded += loadHandler;
                this.Unloaded += unloadHandler;

                _vm = RewardNoticeVM.Instance;
                this.DataContext = _vm;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("RewardNotice Ctor Fail:" + ex.Message, LogLevel.Warn);
            }
        }

        private void RewardNotice_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Removes the callbacks and clears bInitReward so the next Loaded, of this or another
            // instance, registers again; the timer itself is left as it is.
            _vm._startReward -= startRewardNoticeTimer;
            _vm._stopNotice -= stopRewardNoticeTimer;

            _vm.bInitReward = false;
        }

        private void RewardNotice_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (!_vm.bInitReward)
                {
                    // Plain assignment replaces any delegate already held, so the model calls only
                    // this view's timer methods.
                    _vm._startReward = startRewardNoticeTimer;
                    _vm._stopNotice = stopRewardNoticeTimer;

                    // The timer is kept across unload and reload of the same instance, so it is
                    // built only once.
                    if (_noticeTimer == null)
                    {
                        _noticeTimer = new System.Timers.Timer(1000);//时间基于秒级别
                        _noticeTimer.Enabled = false;
                        _noticeTimer.AutoReset = true;
                        _noticeTimer.Elapsed += _noticeTimer_Elapsed;
                    }
                    _vm.bInitReward = true;

                    // Starts the countdown at once through the callback just installed.
                    _vm._startReward?.Invoke();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("RewardNotice Load Fail:" + ex.Message, LogLevel.Warn);
            }
        }

        private void _noticeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Runs on a thread-pool thread; e.g. a duration of 3 reaches 0 on the third tick,
                // and any value of 1 or less triggers the task on the first tick.
                _vm.iNoticeDuration -= 1;
                if (_vm.iNoticeDuration <= 0)
                {
                    LogUtils.Log("Advertise", "赏金商业广告信息：SendRewardAdTask to SeldaNo. _noticeTimer_Elapsed", LogLevel.Warn);
                    _vm.SendRewardAdTask();
                    _noticeTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Log("Advertise", $"赏金商业广告信息：{ex.ToString()}", LogLevel.Warn);
            }
        }

        private void startRewardNoticeTimer()
        {
            // Stop then Start restarts the full one-second interval rather than continuing a
            // partial one; iNoticeDuration is not reset here.
            _noticeTimer?.Stop();
            _noticeTimer?.Start();
        }

        private void stopRewardNoticeTimer()
        {
            _noticeTimer?.Stop();
            // Besides halting the ticks, clears bNotice on the model.
            _vm.bNotice = false;
        }
    }
}
