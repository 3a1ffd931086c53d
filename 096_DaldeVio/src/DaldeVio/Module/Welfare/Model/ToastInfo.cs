/*
 * Shows a toast that hides itself. Setting ToastText to non-empty text turns ToastShow on, which
 * starts a timer with an interval in milliseconds (3000 by default). When the timer fires it
 * clears ToastText, which turns ToastShow off and stops the timer.
 */
using System.Timers;
using BelvaTra.UI;

namespace DaldeVio.Module.Welfare.Model;

public class ToastInfo(double interval = 3000) : ViewModelBase
{
    private string _lastToastText = "";
    private string _toastText = "";
    private Timer _toastTimer;
    private bool _toastShow;

    public bool ToastShow
    {
        get => _toastShow;
        set
        {
            Set(nameof(ToastShow), ref _toastShow, value);
            if (value)
            {
                // This runs before ToastText's setter updates _lastToastText, so changed text
                // restarts the countdown. For example, "A" followed by "B" one second later hides
                // at four seconds, while repeating "A" keeps the running countdown and hides at
                // three.
                var needStop = _lastToastText != ToastText;
                InitStartToastTimer(needStop);
            }
            else
                _toastTimer?.Stop();
        }
    }

    public string ToastText
    {
        get => _toastText;
        set
        {
            Set(nameof(ToastText), ref _toastText, value);
            ToastShow = !string.IsNullOrEmpty(value);
            _lastToastText = value;
        }
    }

    private void InitStartToastTimer(bool needStop)
    {
        if (_toastTimer == null)
        {
            _toastTimer = new Timer(interval);
            // Elapsed is raised on a thread-pool thread, so the text and its change notifications
            // are cleared off the UI thread.
            _toastTimer.Elapsed += (_, _) => ToastText = "";
        }
        if (needStop)
        {
            if (_toastTimer.Enabled)
                _toastTimer.Stop();

            _toastTimer.Start();
        }
        else
        {
            if (!_toastTimer.Enabled)
                _toastTimer.Start();
        }
    }
}
