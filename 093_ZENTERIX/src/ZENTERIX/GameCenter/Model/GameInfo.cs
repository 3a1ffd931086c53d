/*
 * Holds one game's display data for the UI as a ViewModelBase subclass. Name, icon, tags,
 * description and the underlying MGameBase are written through SetProperty. MiniGameAdInfo and
 * GameId are plain auto-properties that bypass SetProperty.
 */
using BelvaTra.UI;
using ShareGameCenterMsg;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Zenterix.GameCenter.Model
{
    class GameInfo : ViewModelBase
    {
        private MGameBase _appGameInfo;

        private string _gameName = "";

        private BitmapImage _gameIcon;

        private List<string> _gameTags = new List<string>();

        private string _gameDesc = "";

        public MGameBase AppGameInfo
        {
            get { return _appGameInfo; }
            set
            {
                SetProperty(ref _appGameInfo, value);
            }
        }

        public MiniGameInfo MiniGameAdInfo { get; set; }

        /// <summary>
        /// Starts at -1 until a real id is assigned.
        /// </summary>
        public long GameId { get; set; } = -1;

        public string GameName
        {
            get { return _gameName; }
            set
            {
                SetProperty(ref _gameName, value);
            }
        }

        public BitmapImage GameIcon
        {
            get { return _gameIcon; }
            set
            {
                SetProperty(ref _gameIcon, value);
            }
        }

        /// <summary>
        /// Only assigning a new list goes through SetProperty; adding to or removing from the
        /// existing list does not call this setter.
        /// </summary>
        public List<string> GameTags
        {
            get { return _gameTags; }
            set
            {
                SetProperty(ref _gameTags, value);
            }
        }

        public string GameDesc
        {
            get { return _gameDesc; }
            set
            {
                SetProperty(ref _gameDesc, value);
            }
        }
    }
}
