/*
 * Holds a game's name, id, icon address and jump settings; only GameName and ActIconUrl go through
 * SetProperty, while the other three are plain auto-properties.
 */
using BelvaTra.UI;

namespace DaldeVio.Module.NavLayout.Model
{
    public class BigClassInfo : ViewModelBase
    {
        public string GameName { get => _gameName; set => SetProperty(ref _gameName, value); }
        public int GameId { get; set; }
        public string ActIconUrl { get => _actIconUrl; set => SetProperty(ref _actIconUrl, value); }
        public int JumpType { get; set; }
        public string JumpTelmeTo { get; set; } = "";

        private string _gameName = "";
        private string _actIconUrl = "";
    }
}
