using System;
using System.Windows;
using ShareGameCenterMsg;
using Wup;
using Wup.Jce;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.GameButtonView.ViewModel
{
    /// <summary>
    /// Turns the GameBusinessMsgInfo another module sends with a game button into the game center's
    /// own game, so the button shows and acts on the game's real state.
    /// </summary>
    internal class GameButtonVm
    {
        private static readonly Lazy<GameButtonVm> Lazy = new Lazy<GameButtonVm>(() => new GameButtonVm());

        public static GameButtonVm Instance => Lazy.Value;

        public GameInfo GetGameBusinessInfo(GameBusinessMsgInfo msg)
        {
            // The message's structs are 002's copies: they go over as Jce into the game center's own.
            var gameModel = msg.AppGameInfo.JceToResp<GameManageModel>();
            var game = gameModel == null ? null : GamesManager.Instance.AddGame(gameModel);
            var info = new GameInfo
            {
                AppGameInfo = game,
                GameName = gameModel?.GameName ?? ""
            };
            if (msg.MiniGameAdInfo != null)
            {
                info.MiniGameAdInfo = msg.MiniGameAdInfo.JceToResp<MiniGameInfo>();
            }
            return info;
        }

        public void RefreshGameBusinessInfo(JceStruct rsp, FrameworkElement element)
        {
            var msg = rsp.JceToResp<GameBusinessMsgInfo>();
            if (msg?.AppGameInfo == null || !(element is GameBaseButton btn))
            {
                LogHelper.LogError("RefreshGameBusinessInfo error, no game or no button.");
                return;
            }
            btn.InitDataVm(GetGameBusinessInfo(msg));
        }
    }
}
