using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Zenterix.WatchFrame.BoatLottoView.Win
{
    /// <summary>
    /// The short notice over the boat window (tickets got, tickets used, errors); it hides itself again.
    /// </summary>
    public class HarvesTipsCtrl : UserControl
    {
        private readonly TextBlock _text = new TextBlock();
        private readonly DispatcherTimer _hideTimer = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(3) };

        public HarvesTipsCtrl()
        {
            Content = _text;
            Visibility = Visibility.Collapsed;
            _hideTimer.Tick += (s, e) =>
            {
                _hideTimer.Stop();
                Visibility = Visibility.Collapsed;
            };
        }

        public void ShowHavestText(string sText)
        {
            _text.Text = sText;
            Visibility = Visibility.Visible;
            _hideTimer.Stop();
            _hideTimer.Start();
        }
    }
}
