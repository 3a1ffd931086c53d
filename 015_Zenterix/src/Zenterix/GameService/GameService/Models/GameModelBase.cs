/*
 * Defines the shared state and operations of one game model. Identity (GameUniqueId and GameType)
 * is fixed at construction. Status, sizes, speed, download path and last launch time can only be
 * changed by subclasses. Subclasses supply the download, pause, cancel, delete, launch, uninstall
 * and apply operations. Every real status change raises GameStatusChanged.
 * ValidateGameInfoForApply lets a subclass check that replacement info describes the same game
 * before accepting it.
 */
using System;
using System.Threading.Tasks;

namespace Zenterix.GameService.GameService.Models
{
    internal abstract class GameModelBase
    {
        private GameStatusEnum _gameStatus;


        public string GameUniqueId { get; }

        public GameTypeEnum GameType { get; }

        public GameInfo GameInfo { get; protected set; }

        public GameSourceEnum GameSource { get; protected set; }

        public GameStatusEnum GameStatus
        {
            get => _gameStatus;
            protected set
            {
                // Assigning the current value again does nothing, so listeners see only actual
                // transitions and never a repeated status.
                if (_gameStatus == value)
                {
                    return;
                }

                _gameStatus = value;
                GameStatusChanged?.Invoke(this);
            }
        }

        public long TotalSize { get; protected set; }

        public long DownloadedSize { get; protected set; }

        public long DownloadSpeed { get; protected set; }

        public string DownloadPath { get; protected set; }

        public long RecentLaunchTime { get; protected set; }


        /// <summary>
        /// Raised from the GameStatus setter with the model itself as the argument, after the new
        /// value is stored.
        /// </summary>
        public event Action<GameModelBase>? GameStatusChanged;


        protected GameModelBase(
            GameInfo gameInfo,
            GameStatusEnum initialGameStatus,
            long initialTotalSize,
            long initialDownloadedSize,
            string initialDownloadPath,
            long initialRecentLaunchTime)
        {
            GameUniqueId = gameInfo.GameUniqueId;
            GameType = gameInfo.GameType;
            GameInfo = gameInfo;
            TotalSize = initialTotalSize;
            DownloadedSize = initialDownloadedSize;
            // Speed always starts at zero, whatever the other initial values are.
            DownloadSpeed = 0;
            DownloadPath = initialDownloadPath;
            RecentLaunchTime = initialRecentLaunchTime;
            // Set last and through the setter. No handler can be attached while the constructor
            // runs, so construction never raises GameStatusChanged.
            GameStatus = initialGameStatus;
        }


        public abstract bool TryApplyGameInfo(GameInfo gameInfo);

        public abstract void ApplyGameSource(GameSourceEnum source);

        public abstract ValueTask GetGame(bool installAfterDownload);

        public abstract ValueTask PauseDownloadingGame();

        public abstract ValueTask CancelDownloadingGame();

        public abstract ValueTask DeleteDownloadedGame();

        public abstract ValueTask<GameLaunchResultEnum> LaunchGame(string launchFrom = "");

        public abstract ValueTask<GameUninstallResultEnum> UninstallGame();


        /// <summary>
        /// Throws instead of returning false. For example, info whose GameUniqueId is the same text
        /// in different letter case fails the ordinal check with InvalidOperationException.
        /// </summary>
        protected void ValidateGameInfoForApply(GameInfo gameInfo)
        {
            if (gameInfo == null)
            {
                throw new ArgumentNullException(nameof(gameInfo));
            }

            if (!string.Equals(GameUniqueId, gameInfo.GameUniqueId, StringComparison.Ordinal))
            {
                throw new InvalidOperationException("GameUniqueId does not match.");
            }

            if (GameType != gameInfo.GameType)
            {
                throw new InvalidOperationException("GameType cannot be changed.");
            }
        }
    }
}
