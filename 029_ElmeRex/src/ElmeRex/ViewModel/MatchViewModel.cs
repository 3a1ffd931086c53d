using System.Collections.ObjectModel;
using ElmeRex.Model;

namespace ElmeRex.ViewModel
{
    /// <summary>
    /// The matches the tool window lists, and the one playing (IsSelected). Nothing in the code fills
    /// the list.
    /// </summary>
    public class MatchViewModel
    {
        private static readonly MatchViewModel g_instance = new MatchViewModel();

        public static MatchViewModel Instance()
        {
            return g_instance;
        }

        public ObservableCollection<MatchModel> vMatches { get; } = new ObservableCollection<MatchModel>();

        public MatchModel CurrentMatch { get; private set; }

        public void Play(MatchModel model)
        {
            foreach (var match in vMatches)
            {
                match.IsSelected = match == model;
            }
            CurrentMatch = model;
        }
    }
}
