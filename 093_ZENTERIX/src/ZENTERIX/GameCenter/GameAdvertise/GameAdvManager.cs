using System;
using System.Collections.Generic;
using BelvaTra.Plugin;
using ShareGameCenterMsg;
using Wup;
using Wup.Jce;

namespace Zenterix.GameCenter.GameAdvertise
{
    /// <summary>
    /// The mini game ads of the game center: their track config goes to the advertise plug-in,
    /// and a mini game played elsewhere joins the recent games.
    /// </summary>
    internal class GameAdvManager
    {
        private static readonly Lazy<GameAdvManager> Lazy = new Lazy<GameAdvManager>(() => new GameAdvManager());

        public static GameAdvManager Instance => Lazy.Value;

        /// <summary>
        /// The value of InsertGameToRecentlyPlaying: an AddMiniGameToPlay.
        /// </summary>
        public void AddMiniGameToRecentlyPlaying(JceStruct rsp)
        {
            var msg = rsp?.JceToResp<AddMiniGameToPlay>();
            if (msg?.MiniGameAdInfo == null)
            {
                LogHelper.LogError("AddMiniGameToRecentlyPlaying error, no mini game.");
                return;
            }

            var miniGame = msg.MiniGameAdInfo.JceToResp<MiniGameInfo>();
            var game = GamesManager.Instance.AddGame(new GameManageModel
            {
                GameType = (int)GameTypeEnum.MiniGame,
                GameId = miniGame.MiniGameId,
                GameName = msg.GameName,
                GameIcon = msg.GameIcon,
                LandingUrl = miniGame.LandingUrl
            });
            if (game != null)
            {
                GamesManager.Instance.GamesLibrary.AddRecentGame(game, miniGame);
            }
        }

        /// <summary>
        /// Hands an ad mini game's track config to the advertise plug-in, as the other ad cards do.
        /// </summary>
        public void SendReportSdkConfigToAdvertise(MiniGameInfo info)
        {
            try
            {
                var config = new PriviZa.Report.SetTrackSdkConfig
                {
                    Id = info.Id,
                    SdkConf = info.SdkConf,
                    Extra = info.Extra ?? new Dictionary<string, string>()
                };
                if (config.Extra.TryGetValue("serverContextStr", out var serverContext))
                {
                    config.ServerContextStr = serverContext;
                }
                PluginService.Instance.SetBusData("Zenterix.Advertise.dll", new Dictionary<string, object>
                {
                    { config.GetType().ToString(), config }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
