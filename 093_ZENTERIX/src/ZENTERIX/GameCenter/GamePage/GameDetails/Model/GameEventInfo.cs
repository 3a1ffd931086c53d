using BelvaTra.UI;

namespace Zenterix.GameCenter.GamePage.GameDetails.Model
{
    /// <summary>
    /// An activity of the game on its details page.
    /// </summary>
    public class GameEventInfo : ViewModelBase
    {
        private string _eventShortName = "";
        private string _eventFullName = "";
        private string _jumpUrl = "";

        public string EventShortName
        {
            get { return _eventShortName; }
            set { SetProperty(ref _eventShortName, value); }
        }

        public string EventFullName
        {
            get { return _eventFullName; }
            set { SetProperty(ref _eventFullName, value); }
        }

        public string JumpUrl
        {
            get { return _jumpUrl; }
            set { SetProperty(ref _jumpUrl, value); }
        }

        public void ClearValue()
        {
            EventShortName = "";
            EventFullName = "";
            JumpUrl = "";
        }
    }
}
