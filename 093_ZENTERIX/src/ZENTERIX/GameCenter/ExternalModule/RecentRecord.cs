using System;

namespace Zenterix.GameCenter.ExternalModule
{
    /// <summary>
    /// One entry of the recent games file (RecentGamesV3.json), read and written as JSON.
    /// </summary>
    public class RecentRecord
    {
        public string PackageName { get; set; } = "";
        public int GameType { get; set; }
        public string GameId { get; set; } = "";
        public string ShowName { get; set; } = "";
        public string IconUrl { get; set; } = "";
        public string LandingUrl { get; set; } = "";
        /// <summary>
        /// Base64 of the mini game's MiniGameInfo, or the apk info of a game of another type.
        /// </summary>
        public string ExtraInfo { get; set; } = "";
        public DateTime LastLaunchTime { get; set; }
    }
}
