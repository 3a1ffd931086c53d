/*
 * Wraps one recent game with its last launch time and optional mini-game data. It turns that time
 * into a relative label and serializes type-specific extra data for the local record store.
 */
using System;
using System.Text.Json;
using BelvaTra.UI;
using Zenterix.GameCenter.Model;
using ShareGameCenterMsg;
using Wup;

namespace Zenterix.GameCenter.ViewModels
{
    class RecentGameViewModel : ViewModelBase
    {
        public MGameBase GameBase { get; }
        public DateTime LastLaunchTime { get; set; }
        public MiniGameInfo MiniGameAdInfo { get; set; }

        /// <summary>
        /// Marks the shared game object as Installed, so creating this view model changes AppState
        /// on the game itself.
        /// </summary>
        public RecentGameViewModel(MGameBase gameBase, DateTime lastLaunchTime, MiniGameInfo miniGameAdInfo = null)
        {
            GameBase = gameBase;
            GameBase.AppState = AppStateEnum.Installed;
            LastLaunchTime = lastLaunchTime;
            MiniGameAdInfo = miniGameAdInfo;
        }

        public void UpdateLastLaunchTimeStr()
        {
            RaisePropertyChanged(nameof(LastLaunchTimeStr));
        }

        /// <summary>
        /// Compares dates only, so time of day does not matter. For example, 5 days ago returns the
        /// seven-day text and 20 days ago the thirty-day text. A future time or anything over 30
        /// days returns the history text.
        /// </summary>
        public string LastLaunchTimeStr
        {
            get
            {
                try
                {
                    var now = DateTime.Now;
                    if (LastLaunchTime > now) // 无效的历史
                    {
                        return "历史玩过";
                    }

                    if (now.Date == LastLaunchTime.Date)
                    {
                        return "今日玩过";
                    }

                    if (now.Date - LastLaunchTime.Date <= TimeSpan.FromDays(7))
                    {
                        return "7日内玩过";
                    }

                    if (now.Date - LastLaunchTime.Date <= TimeSpan.FromDays(30))
                    {
                        return "30日内玩过";
                    }

                    return "历史玩过";
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("get LastLaunchTimeStr Error: " + ex.Message);
                    return "历史玩过";
                }
            }
        }
        
        /// <summary>
        /// Produces the ExtraInfo that LoadRecentGameRecord reads back. A mini game gets Base64 Wup
        /// data, or "" when that is null. A PC game gets the JSON of its PC info, or "" when none
        /// is found. Every other type gets an empty string.
        /// </summary>
        public static string GetExtraInfoByGameBase(MGameBase gameBase, MiniGameInfo miniGameAdInfo)
        {
            // Mini Game Info
            if (gameBase.GameType == GameTypeEnum.MiniGame)
            {
                var smallGameInfoBase64 = WupHelper.RspToBase64(miniGameAdInfo);
                return smallGameInfoBase64 ?? "";
            }

            // PC Game Info
            if (gameBase.GameType == GameTypeEnum.PCGame)
            {
                var pcInfo = GamesManager.Instance.FindPcGameInfo(gameBase.PackageName);
                if (pcInfo != null)
                {
                    return JsonSerializer.Serialize(pcInfo);
                }
                return "";
            }
            
            // Mobile Game No Info
            // App Plugin No Info
            // H5 No Info
            // Html No Info

            return string.Empty;
        }
    }
}
