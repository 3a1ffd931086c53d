using System;
using System.Windows.Threading;
using BelvaTra.UI;

namespace Zenterix.HomePageEx2.ViewModel
{
    // The big card's control bar hides itself after a while; hovering the volume controls holds it.
    public partial class HomePageVM : ViewModelBase
    {
        private DispatcherTimer _controlLayoutTimer;

        public bool IsControlLayoutVisible()
        {
            return bVideoControlVisible;
        }

        public void StartControlLayoutTimer()
        {
            if (_controlLayoutTimer == null)
            {
                _controlLayoutTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };
                _controlLayoutTimer.Tick += (s, e) =>
                {
                    _controlLayoutTimer.Stop();
                    bVideoControlVisible = false;
                };
            }
            _controlLayoutTimer.Stop();
            _controlLayoutTimer.Start();
        }

        public void StopControlLayoutTimer()
        {
            _controlLayoutTimer?.Stop();
        }
    }
}
