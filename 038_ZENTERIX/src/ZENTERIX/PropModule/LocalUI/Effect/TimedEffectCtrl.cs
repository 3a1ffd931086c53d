using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Zenterix.PropModule.LocalUI.Effect
{
    /// <summary>
    /// An effect shown for a fixed time: InitItemLayout takes the end callback (null when there is
    /// nothing to show), BeginAnimation shows it, and the callback runs when the time is over.
    /// </summary>
    public abstract class TimedEffectCtrl : UserControl
    {
        protected static readonly TimeSpan kShowTime = TimeSpan.FromSeconds(5);

        private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = kShowTime };
        private Action _callBack;

        protected TimedEffectCtrl()
        {
            Visibility = Visibility.Collapsed;
            _timer.Tick += (s, e) => Finish();
        }

        protected abstract bool HasItem { get; }

        public UserControl InitItemLayout(Action callBack)
        {
            if (!HasItem)
            {
                return null;
            }
            _callBack = callBack;
            return this;
        }

        public bool BeginAnimation()
        {
            if (!HasItem)
            {
                return false;
            }
            Visibility = Visibility.Visible;
            _timer.Stop();
            _timer.Start();
            return true;
        }

        /// <summary>A combo on the playing item shows it again for the full time.</summary>
        protected void Replay()
        {
            if (_timer.IsEnabled)
            {
                _timer.Stop();
                _timer.Start();
            }
        }

        private void Finish()
        {
            _timer.Stop();
            Visibility = Visibility.Collapsed;
            Action callBack = _callBack;
            _callBack = null;
            OnFinished();
            callBack?.Invoke();
        }

        protected virtual void OnFinished()
        {
        }

        public void Clear()
        {
            _timer.Stop();
            _callBack = null;
            Visibility = Visibility.Collapsed;
            OnFinished();
        }
    }
}
