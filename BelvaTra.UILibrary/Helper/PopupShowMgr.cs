using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace BelvaTra.UILibrary.Helper
{
    /// <summary>
    /// Opens a popup after the mouse has rested on its target for a while, and closes it once the
    /// mouse has been off both target and popup for a while.
    /// </summary>
    public class PopupShowMgr
    {
        private FrameworkElement _target;
        private Popup _popup;
        private readonly DispatcherTimer _showTimer = new DispatcherTimer();
        private readonly DispatcherTimer _hideTimer = new DispatcherTimer();

        public void Init(FrameworkElement target, Popup popup, int showDelayMs, int hideDelayMs)
        {
            _target = target;
            _popup = popup;
            _showTimer.Interval = TimeSpan.FromMilliseconds(showDelayMs);
            _hideTimer.Interval = TimeSpan.FromMilliseconds(hideDelayMs);
            _showTimer.Tick += (s, e) =>
            {
                _showTimer.Stop();
                _popup.IsOpen = true;
            };
            _hideTimer.Tick += (s, e) =>
            {
                _hideTimer.Stop();
                if (!_target.IsMouseOver && !(_popup.Child?.IsMouseOver ?? false))
                {
                    _popup.IsOpen = false;
                }
            };
            _target.MouseEnter += OnEnter;
            _target.MouseLeave += OnLeave;
            _popup.MouseEnter += OnEnter;
            _popup.MouseLeave += OnLeave;
        }

        private void OnEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            _hideTimer.Stop();
            if (!_popup.IsOpen)
            {
                _showTimer.Start();
            }
        }

        private void OnLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            _showTimer.Stop();
            _hideTimer.Start();
        }
    }
}
