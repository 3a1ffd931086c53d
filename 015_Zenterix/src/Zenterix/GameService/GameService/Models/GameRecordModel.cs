/*
 * Holds a plain, settable snapshot of a game model's info, status, sizes, download path and last
 * launch time. It can be built empty or captured from a live model. Download speed is not
 * captured.
 */
using System.Text.Json.Serialization;

namespace Zenterix.GameService.GameService.Models
{
    internal class GameRecordModel
    {
        /// <summary>
        /// The constructor assigns the model's GameInfo reference, not a copy, so the record and
        /// the model share one GameInfo object.
        /// </summary>
        public GameInfo GameInfo { get; set; }

        public GameStatusEnum GameStatus { get; set; }

        public long TotalSize { get; set; }

        public long DownloadedSize { get; set; }

        public string DownloadPath { get; set; } = string.Empty;

        public long RecentLaunchTime { get; set; }


        /// <summary>
        /// Filled only for mobile games. Records of other model types keep the empty default.
        /// </summary>
        public string MobileGamePackageName { get; set; } = string.Empty;


        public GameRecordModel()
        {

        }

        public GameRecordModel(GameModelBase game)
        {
            GameInfo = game.GameInfo;
            GameStatus = game.GameStatus;
            TotalSize = game.TotalSize;
            DownloadedSize = game.DownloadedSize;
            DownloadPath = game.DownloadPath;
            RecentLaunchTime = game.RecentLaunchTime;

            if (game is MobileGameModel mobile)
            {
                MobileGamePackageName = mobile.GameConfig.PackageName;
            }
        }
    }
}
