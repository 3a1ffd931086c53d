/*
 * Wraps a periodic Windows multimedia timer (timeSetEvent/timeKillEvent) that calls a callback
 * with a stored context object. That timer calls back on a thread other than the UI thread. The
 * constructor's switchUI value picks how the callback runs: 1 runs it synchronously on the WPF
 * dispatcher, 2 queues it there, and any other value runs it directly on the timer thread. Start
 * and Stop keep _timerId and _isStart paired.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using static BelvaTra.Tools.WinApi;

namespace BelvaTra.Tools {
    public class SystemPrecisionTimerHelp {
        private uint _timerId;

        /// <summary>
        /// 上下文对象
        /// </summary>
        private object _sth;

        /// <summary>
        /// 回调函数,主UI线程
        /// </summary>
        private Action<object> _callBack;

        /// <summary>
        /// 时间延迟，毫秒
        /// </summary>
        private uint _uElapse = 1000;
        private bool _isStart = false;

        /// <summary>
        /// Held in a field so the delegate stays reachable, and so is not collected, while native
        /// code still holds its pointer.
        /// </summary>
        private MultimediaTimerCallback timerDelegate;
        private int _iDispatcherPriority = (int)DispatcherPriority.Normal;
        private int _iNeedSwitchUiType = 0;

        /// <summary>
        /// 1 sync ui,2 async ui
        /// </summary>
        public SystemPrecisionTimerHelp(Action<object> callback, object cbObj = null, int switchUI = 0, int iDispatcherPriority = (int)DispatcherPriority.Normal) {
            _callBack = callback;
            _sth = cbObj;
            _iNeedSwitchUiType = switchUI;
            _iDispatcherPriority = iDispatcherPriority;
        }

        /// <summary>
        /// Kills a native timer that is still running when the object is finalized.
        /// </summary>
        ~SystemPrecisionTimerHelp() {
            if (_isStart) {
                Stop();
            }
        }

        public void Start(uint uElapse = 1000, object cbObj = null) {
            if (_isStart) {
                Stop();
            }
            // A null cbObj keeps the context from the constructor or from an earlier Start.
            if (cbObj != null) {
                _sth = cbObj;
            }
            timerDelegate = new MultimediaTimerCallback(TimerCallback);
            _uElapse = uElapse;
            // Sets a 1 ms resolution and flag 1 (periodic), so Start(500) fires about every 500 ms
            // until it is killed.
            _timerId = timeSetEvent(uElapse,
                                   1,
                                   timerDelegate,
                                   36903u,
                                   1u);

            _isStart = true;
        }

        private void TimerCallback(uint id, uint msg, ref uint user, uint param1, uint param2) {
            // Skips callbacks whose id is not the current timer's id.
            if (id == _timerId) {
                switch (_iNeedSwitchUiType) {
                    case 1:
                        // Blocks the timer thread until the UI thread finishes the callback.
                        Application.Current?.Dispatcher?.Invoke(_callBack, (DispatcherPriority)_iDispatcherPriority, _sth);
                        break;
                    case 2:
                        // Queues the callback on the UI thread and returns at once.
                        Application.Current?.Dispatcher?.BeginInvoke(_callBack, (DispatcherPriority)_iDispatcherPriority, _sth);
                        break;
                    default:
                        // Runs on the multimedia timer's own thread.
                        _callBack?.Invoke(_sth);
                        break;
                }
            }
        }

        public void Stop() {
            if (_timerId != 0) {
                timeKillEvent(_timerId);
            }
            // Zeroing the id lets a second Stop skip timeKillEvent.
            _timerId = 0;
            _isStart = false;
        }
    }
}
