/*
 * Ends the process once the ads are done. A 3-second repeating timer counts consecutive ticks on
 * which BussinessProxy.CheckFinish holds, and exits after 20 of them (60 seconds) or after 100
 * ticks in all (300 seconds), whichever comes first. Close restarts both counts each time it is
 * called.
 */
using System;
using System.Timers;

namespace SeldaNo.Model
{
    public class CloseProcess
    {
        const int killMaxCount = 20;//进程退出前，检测 大转盘\宝箱\小风车 播放是否结束
        const int allMaxCount = 100;//进程退出前，检测 大转盘\宝箱\小风车 播放是否结束
        private Timer _killTimer;
        private int _killCount;

        private int _allCount;

        private static readonly Lazy<CloseProcess> lazeVM = new Lazy<CloseProcess>(() => new CloseProcess());
        internal static CloseProcess Instance { get { return lazeVM.Value; } }

        public void Close()
        {
            ReSetCount();

            // The timer is created only once, and later calls only reset the counts. Enabled is
            // set to false, and then Start sets it to true, so the timer begins now.
            if (_killTimer != null) return;
            _killTimer = new Timer(3000);
            _killTimer.Enabled = false;
            _killTimer.AutoReset = true;
            _killTimer.Elapsed += _killTimer_Elapsed;
            _killTimer.Start();
        }

        public void ReSetCount()
        {
            _killCount = 0;
            _allCount = 0;
        }

        /// <summary>
        /// Runs on a pool thread. One unfinished tick sets the streak back to zero while _allCount
        /// keeps growing; for example, 19 finished ticks followed by one playing tick start the
        /// 20-tick wait over.
        /// </summary>
        private void _killTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _allCount++;

            if (BussinessProxy.CheckFinish())
            {
                _killCount++;
                if (_killCount >= killMaxCount) //广告播放结束，结束定时器
                {
                    _killTimer.Stop();
                    LogHelper.LogInfo("killCount >= killMaxCount 没有广告播放了，程序退出");
                    Environment.Exit(0);
                }
            }  else
            {
                _killCount = 0;
            }

            if (_allCount >= allMaxCount)
            {
                _killTimer.Stop();
                LogHelper.LogInfo("allCount >= allMaxCount 程序退出");
                Environment.Exit(0);
            }
        }

    }
}
