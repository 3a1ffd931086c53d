namespace DaldeVio.NavLayout.Model
{
    /// <summary>
    /// Change notification is raised only for the name, icon and AllAlienation. Changing GameId,
    /// JumpType or JumpTelmeTo later will not refresh bindings.
    /// </summary>
    public class BigClassInfo : BelvaTra.UI.ViewModelBase
    {
        private string _gameName = "";
        private string _actIconUrl = "";
        /// <summary>
        /// Starts true until a caller sets it.
        /// </summary>
        private bool _allAlienation = true;

        public string GameName
        {
            get => _gameName;
            set => SetProperty(ref _gameName, value, "GameName");
        }

        public int GameId { get; set; }

        public string ActIconUrl
        {
            get => _actIconUrl;
            set => SetProperty(ref _actIconUrl, value, "ActIconUrl");
        }

        public bool AllAlienation
        {
            get => _allAlienation;
            set => SetProperty(ref _allAlienation, value, "AllAlienation");
        }

        public int JumpType { get; set; }

        public string JumpTelmeTo { get; set; } = "";
    }
}
