/*
 * Holds the per-game state that a game button binds to: download or install state, download
 * progress, game type, package name and an attached mini-game record. AppState, DownloadProgress
 * and GameType write through the base class's SetProperty under their own names, while PackageName
 * and MiniGameAdInfo are plain auto-properties.
 */
using BelvaTra.UI;
using Zenterix.GameCenterRoom.Model;
using ShareGameCenterMsg;
using AppStateEnum = Zenterix.GameCenterRoom.Model.AppStateEnum;
using GameTypeEnum = Zenterix.GameCenterRoom.Model.GameTypeEnum;

namespace Zenterix.GameCenterRoom.GameButton.Model
{
    public class AppGameInfo : ViewModelBase
    {
        /// <summary>
        /// Stays MobileGame until GameType is assigned.
        /// </summary>
        private GameTypeEnum _gameType = GameTypeEnum.MobileGame;

        private AppStateEnum _appState;

        public AppStateEnum AppState
        {
            get { return _appState; }
            set
            {
                SetProperty(ref _appState, value, "AppState");
            }
        }

        /// <summary>
        /// Stored as given, with no clamping to a range here.
        /// </summary>
        private float _downloadProgress;

        public float DownloadProgress
        {
            get { return _downloadProgress; }
            set
            {
                SetProperty(ref _downloadProgress, value, "DownloadProgress");
            }
        }

        public GameTypeEnum GameType
        {
            get { return _gameType; }
            set { SetProperty(ref _gameType, value, "GameType"); }
        }

        public string PackageName { get; set; } = "";

        public MiniGameInfo MiniGameAdInfo { get; set; }
    }
}
