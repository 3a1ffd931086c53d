using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// A mini program view as the layout panel (LayoutMangerCtrl) places it: its id, whether it
    /// shows, and a notice shown for a time, after which it hides and tells the caller.
    /// </summary>
    public class MiniProgramHostCtrl : UserControl
    {
        private long _internalId;
        private DispatcherTimer _noticeTimer;

        public long GetInternalID()
        {
            return _internalId;
        }

        public void SetInternalID(long internalId)
        {
            _internalId = internalId;
        }

        public void SetVisable(bool visable)
        {
            Visibility = visable ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The layout calls this before it drops the view: a pending notice no longer fires.
        /// </summary>
        public void DoStop()
        {
            _noticeTimer?.Stop();
            _noticeTimer = null;
        }

        /// <summary>
        /// showTick is the time the notice stays, in milliseconds; 0 or less keeps it up.
        /// </summary>
        public void NoticeShow(bool bShow, double showTick, Action<bool> onCloseCallBack)
        {
            _noticeTimer?.Stop();
            _noticeTimer = null;
            if (!bShow || showTick <= 0)
            {
                return;
            }
            _noticeTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(showTick) };
            _noticeTimer.Tick += (s, e) =>
            {
                _noticeTimer?.Stop();
                _noticeTimer = null;
                SetVisable(false);
                onCloseCallBack?.Invoke(true);
            };
            _noticeTimer.Start();
        }
    }
}
