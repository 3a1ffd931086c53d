using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using BelvaTra.UI;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.View.GameItem.Model
{
    /// <summary>
    /// One game of the all-games list; the list keeps its items and refills them in place.
    /// </summary>
    public class GameItemInfo : ViewModelBase
    {
        private MGameBase _appGameInfo;
        private long _gameId = -1;
        private string _gameName = "";
        private string _gameDesc = "";
        private BitmapImage _gameIcon;
        private bool _isShow;
        private ObservableCollection<GameTagInfo> _newGameTags = new ObservableCollection<GameTagInfo>();

        public MGameBase AppGameInfo
        {
            get { return _appGameInfo; }
            set { SetProperty(ref _appGameInfo, value); }
        }

        public long GameId
        {
            get { return _gameId; }
            set { SetProperty(ref _gameId, value); }
        }

        public string GameName
        {
            get { return _gameName; }
            set { SetProperty(ref _gameName, value); }
        }

        public string GameDesc
        {
            get { return _gameDesc; }
            set { SetProperty(ref _gameDesc, value); }
        }

        public BitmapImage GameIcon
        {
            get { return _gameIcon; }
            set { SetProperty(ref _gameIcon, value); }
        }

        public bool IsShow
        {
            get { return _isShow; }
            set { SetProperty(ref _isShow, value); }
        }

        public ObservableCollection<GameTagInfo> NewGameTags
        {
            get { return _newGameTags; }
            set { SetProperty(ref _newGameTags, value); }
        }

        /// <summary>
        /// Read once to fetch the icon; not shown.
        /// </summary>
        public string LogoUrl { get; set; } = "";
    }
}
