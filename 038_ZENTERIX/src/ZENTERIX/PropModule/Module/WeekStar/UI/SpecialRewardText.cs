using System;
using System.Windows.Controls;
using System.Windows.Threading;
using Zenterix.PropModule.Module.WeekStar.ViewModel;

namespace Zenterix.PropModule.Module.WeekStar.UI
{
    /// <summary>
    /// The reward notice of the week-star panel: while the view model holds more than one notice,
    /// it moves it on to the next one every few seconds.
    /// </summary>
    public class SpecialRewardText : UserControl
    {
        private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };

        public SpecialRewardText()
        {
            // NextRewardText refreshes the notice, which calls Reset and, with two or more notices, StartTime again.
            _timer.Tick += (s, e) =>
            {
                _timer.Stop();
                WeekStarViewModel.Instance.NextRewardText();
            };
        }

        public void Reset()
        {
            _timer.Stop();
        }

        public void StartTime()
        {
            _timer.Start();
        }
    }
}
