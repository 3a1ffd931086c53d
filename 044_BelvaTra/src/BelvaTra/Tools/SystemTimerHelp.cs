/*
 * Wraps a Win32 SetTimer timer with no window. Windows calls it back through the message loop of
 * the thread that started it, passing a stored context object. With a null window handle, SetTimer
 * ignores the id passed in and returns a new one, which is kept in _timerId.
 */
using System;
using static BelvaTra.Tools.WinApi;

namespace BelvaTra.Tools {
    public partial class SystemTimerHelp {
        private IntPtr _timerId = IntPtr.Zero;

        /// <summary>
        /// 上下文对象
        /// </summary>
        private Object _sth;

        /// <summary>
        /// 回调函数,主UI线程
        /// </summary>
        private Action<Object> _callBack;

        /// <summary>
        /// 时间延迟，毫秒
        /// </summary>
        private uint _uElapse = 1000;
        private bool _isStart = false;

        /// <summary>
        /// Kept in a field so the native timer's delegate is not collected.
        /// </summary>
        private TimerProc timerDelegate;

        public SystemTimerHelp(Action<Object> callback, Object cbObj = null) {
            _callBack = callback;
            _sth = cbObj;
        }

        ~SystemTimerHelp() {
            if (_isStart) {
                Stop();
            }
        }

        public void Start(uint uElapse = 1000, Object cbObj = null) {
            if (_isStart) {
                Stop();
            }
            // Unlike the precision helper, this always replaces the context, even with null.
            _sth = cbObj;
            timerDelegate = new TimerProc(TimerCallback);
            _uElapse = uElapse;
            _timerId = SetTimer(IntPtr.Zero, (IntPtr)101, _uElapse, timerDelegate);
            _isStart = true;
        }

        private void TimerCallback(IntPtr hWnd, uint uMsg, IntPtr nIDEvent, uint dwTime) {
            // Compares against the id that SetTimer returned.
            if (nIDEvent == _timerId) _callBack.Invoke(_sth);
        }
    }
}
