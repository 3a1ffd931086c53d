/*
 * Shows the list of matches and plays the chosen one only after a short pause, so quick clicking
 * across several matches starts playback just once. A selection stores the model and starts a 650
 * ms timer if it is not already running. When the timer fires it plays the most recent selection,
 * unless that match is already playing.
 */
using System.Windows;
using System.Windows.Controls;
using ElmeRex.Model;
using ElmeRex.ViewModel;
using Timer = System.Timers.Timer;

namespace ElmeRex
{
    public partial class IndependentToolWnd
    {

        private readonly Timer _delayTimer = new Timer();

        /// <summary>
        /// The match picked most recently in the list, which is the one the timer will play.
        /// </summary>
        private MatchModel _currentModel;
        /// <summary>
        /// The match last sent to Play. It starts out equal to the first match, so choosing that
        /// match again does not play it a second time.
        /// </summary>
        private MatchModel _currentPlayModel;
        
        public IndependentToolWnd()
        {
            InitializeComponent();
            DataContext = MatchViewModel.Instance();
            // Assumes the view model already holds at least one match; an empty vMatches throws
            // here.
            _currentModel = MatchViewModel.Instance().vMatches[0];
            _currentPlayModel = _currentModel;
            _delayTimer.Elapsed += _delayTimer_Elapsed;
            _delayTimer.Interval = 650;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so Play runs off the UI
        /// thread. Stop makes each start fire only once.
        /// </summary>
        void _delayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _delayTimer.Stop();
            if (_currentModel != null && _currentPlayModel != _currentModel)
            {
                MatchViewModel.Instance().Play(_currentModel);
                _currentPlayModel = _currentModel;
            }
        }
        
        private void OnMatchSelect(object sender, RoutedEventArgs e)
        {
            var matchModel = (MatchModel) ((RadioButton) sender)?.Tag;
            if (matchModel == null) return;
            _currentModel = matchModel;
            // The timer is not restarted on later clicks. For example, clicking A at 0 ms and B at
            // 300 ms plays only B, at 650 ms.
            if (!_delayTimer.Enabled){
                _delayTimer.Start();
            }
        }

        /// <summary>
        /// Switches MatchPanel between shown and collapsed. PanelOpen is shown while the panel is
        /// collapsed, and PanelClose while it is visible.
        /// </summary>
        private void OnPanelToggleClick(object sender, RoutedEventArgs e)
        {
            if (MatchPanel.Visibility == Visibility.Visible)
            {
                PanelOpen.Visibility = Visibility.Visible;
                PanelClose.Visibility = Visibility.Collapsed;
                MatchPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                PanelOpen.Visibility = Visibility.Collapsed;
                PanelClose.Visibility = Visibility.Visible;
                MatchPanel.Visibility = Visibility.Visible;
            }
        }

    }
}
