/*
 * Turns clicks on a game's action button or card into game actions. HandleGameButtonClick picks
 * the action from the game's AppState and returns a short English word naming it. GetBtnTextState
 * maps a state to an integer button-text index. HandleGameCardClick opens the details page for
 * mobile games and launches the rest. Exceptions are logged and not rethrown.
 */
using Zenterix.GameCenter.Model;
using ShareGameCenterMsg;
using Zenterix.GameCenter.GamePage;
using Zenterix.GameCenter.GamePage.ViewModel;

namespace Zenterix.GameCenter.Helpers
{
    // 处理游戏动作按钮点击
    internal static class GameButtonHandler
    {
        public static string HandleGameButtonClick(MGameBase appGameInfo, MiniGameInfo miniGameAdInfo)
        {
            if (appGameInfo == null)
            {
                return "";
            }

            // The label is set only after the action call. A null game, an action that throws, or
            // a state with no case (such as Installing, Launching, Uninstalling or Reserved)
            // therefore returns an empty string.
            string btnText = "";
            try
            {
                var state = appGameInfo.AppState;
                switch (state)
                {
                    case AppStateEnum.None:
                    case AppStateEnum.DownloadError:
                    case AppStateEnum.InstallError:
                        // Download, retry after an error, resume, install and update all call the
                        // same GetGame; only the returned label differs.
                        appGameInfo.GetGame();
                        btnText = "download";
                        break;
                    case AppStateEnum.Downloading:
                        appGameInfo.PauseDownloadingGame();
                        btnText = "pause";
                        break;
                    case AppStateEnum.Paused:
                        appGameInfo.GetGame();
                        btnText = "continue";
                        break;
                    case AppStateEnum.Downloaded:
                        appGameInfo.GetGame();
                        btnText = "install";
                        break;
                    case AppStateEnum.Installed:
                    case AppStateEnum.Running:
                        appGameInfo.LaunchGame("", miniGameAdInfo);
                        // Installed and Running both launch. The label is "play" for mini games
                        // and "open" for every other type.
                        btnText = appGameInfo.GameType == GameTypeEnum.MiniGame ? "play" : "open";
                        break;
                    case AppStateEnum.NeedUpdate:
                        appGameInfo.GetGame();
                        btnText = "update";
                        break;
                    case AppStateEnum.Reserve:
                        var apkInfo = GamesManager.Instance.FindApkInfo(appGameInfo.PackageName);
                        // Unparsable or missing ids become 0, including when FindApkInfo returns
                        // null, and the reservation is still requested with them.
                        long.TryParse(appGameInfo.GameId, out var iGameId);
                        long.TryParse(apkInfo?.AnchorUid, out var iAnchorUid);
                        GamesManager.Instance.GameReserver.ReserveGame(iGameId, iAnchorUid, 1, appGameInfo);
                        btnText = "order";
                        break;
                }
            }
            catch (System.Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return btnText;
        }

        public static void HandleGameCardClick(MGameBase gameInfo, MiniGameInfo miniGameAdInfo, bool refreshClass = true, bool autoClick = false)
        {
            if (gameInfo == null)
            {
                return;
            }

            try
            {
                var type = gameInfo.GameType;
                // Only MobileGame goes to the details page, with a game id of 0 if GameId does not
                // parse. Every other type launches directly.
                if (type == GameTypeEnum.MobileGame)
                {
                    long.TryParse(gameInfo.GameId, out var gameId);
                    // autoClick and refreshClass pass through unchanged to the details-page
                    // message.
                    GamePageVm.Instance.PostEnterGameDetailsPageMsg(gameId, autoClick, refreshClass);
                }
                else
                {
                    // MiniGame、PCGame
                    gameInfo.LaunchGame("", miniGameAdInfo);
                }
                
                LogHelper.LogInfo($"HandleGameCardClick finish, gameType:{type}");
            }
            catch (System.Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public static int GetBtnTextState(AppStateEnum state)
        {
            // Any state without a case keeps -1. For example, Installing gives 4 even though
            // HandleGameButtonClick has no action for it, and Reserved gives 10.
            int btnText = -1;
            switch (state)
            {
                case AppStateEnum.None:
                case AppStateEnum.DownloadError:
                case AppStateEnum.InstallError:
                    btnText = 0; // 下载
                    break;
                case AppStateEnum.Downloading:
                    btnText = 1; // 暂停
                    break;
                case AppStateEnum.Downloaded:
                    btnText = 2; // 安装
                    break;
                case AppStateEnum.Paused:
                    btnText = 3; // 继续
                    break;
                case AppStateEnum.Installing:
                    btnText = 4; // 安装中，请稍候
                    break;
                case AppStateEnum.Installed:
                case AppStateEnum.Running:
                    btnText = 5; // 启动
                    break;
                case AppStateEnum.Launching:
                    btnText = 6; // 正在启动，请稍候
                    break;
                case AppStateEnum.Uninstalling:
                    btnText = 7; // 卸载中，请稍候
                    break;
                case AppStateEnum.NeedUpdate:
                    btnText = 8; // 更新
                    break;
                case AppStateEnum.Reserve:
                    btnText = 9; // 预约
                    break;
                case AppStateEnum.Reserved:
                    btnText = 10; // 已预约
                    break;
            }

            return btnText;
        }
    }
}
