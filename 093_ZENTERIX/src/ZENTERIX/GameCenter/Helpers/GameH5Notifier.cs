/*
 * Serves requests from an H5 game page and sends game state back to it. HandleGameH5Req dispatches
 * on OpType: install-state query, download, mobile launch or PC launch. Each branch resolves a
 * game, either by adding it from the request's app-info JSON or by finding it by package name, and
 * adds its package name to a set of names to notify. The Notify methods post a GSStateRsp through
 * MsgService from the UI thread, but only for names already in that set. A game must therefore
 * pass through HandleGameH5Req before any notification for it reaches the page.
 */
using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using ShareGameCenterMsg;
using PcGameLaunchResult = ShareGameCenterMsg.H5Msg.PCGameLaunchResultEnum;
using ShareGameCenterMsg.H5Msg;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.Helpers
{
    internal class GameH5Notifier
    {
        public static GameH5Notifier Instance => Lazy.Value;

        // 存储游戏包名
        private readonly HashSet<string> _notifyPackageNames = new HashSet<string>();
        /// <summary>
        /// Holds the latest non-blank app-info JSON per package name. Only install-state requests
        /// write it, under a lock; download and launch requests that arrive without JSON read it
        /// back.
        /// </summary>
        private readonly Dictionary<string, string> _packageNameToJson = new Dictionary<string, string>();

        public void HandleGameH5Req(GSStateReq req)
        {
            try
            {
                if (req.OpType == GSOperateType.InstallState)
                {
                    var packageName = req.sPackageName;
                    var json = req.sAppInfo;
                    // A blank JSON or a null package name is not cached, but the request still
                    // goes on to resolve the game.
                    if (!string.IsNullOrWhiteSpace(json) && packageName != null)
                    {
                        lock (_packageNameToJson)
                        {
                            _packageNameToJson[packageName] = json;
                        }
                    }

                    LogHelper.LogInfo($"Received GameH5Req GameStateInfo, PackageName: {packageName}, Json: {json}.");
                    MGameBase game = null;
                    // With JSON, the game is added as a mobile game from it. With only a package
                    // name, it is looked up. With neither, game stays null and nothing is sent
                    // back.
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        var model = new GameManageModel
                        {
                            GameType = (int)GameTypeEnum.MobileGame,
                            ApkInfo = json,
                            PackageName = packageName
                        };
                        game = GamesManager.Instance.AddGame(model);
                    }
                    else if (!string.IsNullOrWhiteSpace(packageName))
                    {
                        game = GamesManager.Instance.FindGame(packageName);
                    }

                    if (game != null)
                    {
                        // The name must be registered before NotifyAppInstalledStatus runs, or its
                        // UI callback drops the update.
                        _notifyPackageNames.Add(game.PackageName);
                        // 游戏包状态
                        NotifyAppInstalledStatus(game);
                    }
                }
                else if (req.OpType == GSOperateType.DownloadApp)
                {
                    var packageName = req.sPackageName;
                    var json = req.sAppInfo;
                    // Falls back to the JSON cached by an earlier install-state request. A null
                    // package name here makes ContainsKey throw an ArgumentNullException, which
                    // the outer catch logs, ending the request.
                    if (string.IsNullOrWhiteSpace(json))
                    {
                        lock (_packageNameToJson)
                        {
                            if (_packageNameToJson.ContainsKey(packageName))
                            {
                                json = _packageNameToJson[packageName];
                            }
                        }
                    }

                    LogHelper.LogInfo($"Received GameH5Req GetGame, PackageName: {packageName}, JsonIsEmpty? {string.IsNullOrWhiteSpace(json)}.");
                    MGameBase game = null;
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        var model = new GameManageModel()
                        {
                            GameType = (int)GameTypeEnum.MobileGame,
                            ApkInfo = json,
                            PackageName = packageName
                        };
                        game = GamesManager.Instance.AddGame(model);
                    }
                    else if (!string.IsNullOrWhiteSpace(packageName))
                    {
                        game = GamesManager.Instance.FindGame(packageName);
                    }

                    if (game == null)
                    {
                        return;
                    }
    
                    LogHelper.LogInfo($"GameH5Req start GetGame, PackageName: {packageName}, GameState: {game.AppState}.");
                    _notifyPackageNames.Add(game.PackageName);
                    // The page first gets the current state. Only states that pass IsAbleToGet
                    // start GetGame; otherwise the request ends after the state report.
                    NotifyAppInstalledStatus(game);
                    if (game.AppState.IsAbleToGet())
                    {
                        game.GetGame();
                    }
                }
                else if (req.OpType == GSOperateType.LaunchApp)
                {
                    var packageName = req.sPackageName;
                    var json = req.sAppInfo;
                    if (string.IsNullOrWhiteSpace(json))
                    {
                        lock (_packageNameToJson)
                        {
                            if (_packageNameToJson.ContainsKey(packageName))
                            {
                                json = _packageNameToJson[packageName];
                            }
                        }
                    }

                    LogHelper.LogInfo($"Received GameH5Req LaunchGame, PackageName: {packageName}, JsonIsEmpty? {string.IsNullOrWhiteSpace(json)}.");
                    MGameBase game = null;
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        var model = new GameManageModel()
                        {
                            GameType = (int)GameTypeEnum.MobileGame,
                            ApkInfo = json,
                            PackageName = packageName
                        };
                        game = GamesManager.Instance.AddGame(model);
                    }
                    else if (!string.IsNullOrWhiteSpace(packageName))
                    {
                        game = GamesManager.Instance.FindGame(packageName);
                    }

                    if (game == null)
                    {
                        return;
                    }
                   
                    LogHelper.LogInfo($"GameH5Req start LaunchGame, PackageName: {packageName}, GameState: {game.AppState}.");
                    _notifyPackageNames.Add(game.PackageName);
                    // Installed and Launching report Launching and then launch. Running reports
                    // Launched and launches again. Any other state, for example Downloading,
                    // reports AppNotFound without launching.
                    if (game.AppState == AppStateEnum.Installed || game.AppState == AppStateEnum.Launching)
                    {
                        // 发送启动状态请求
                        NotifyAppLaunchStatus(game, GSLaunchStateType.Launching);
                        game.LaunchGame();
                    }
                    else if (game.AppState == AppStateEnum.Running)
                    {
                        NotifyAppLaunchStatus(game, GSLaunchStateType.Launched);
                        // 拉起已运行的进程
                        game.LaunchGame();
                    }
                    else
                    {
                        NotifyAppLaunchStatus(game, GSLaunchStateType.AppNotFound);
                    }
                }
                else if (req.OpType == GSOperateType.LaunchPcGame)
                {
                    // In this branch sPackageName carries the game's name rather than a package
                    // name, and the JSON is required.
                    var json = req.sAppInfo;
                    var gameName = req.sPackageName;
                    try
                    {
                        LogHelper.LogInfo($"Received GameH5Req LaunchPcGame, GameName is {gameName}, Json is {json}.");
                        if (string.IsNullOrWhiteSpace(json))
                        {
                            throw new Exception("PcGameInfo Json is empty");
                        }

                        var model = new GameManageModel
                        {
                            GameType = (int)GameTypeEnum.PCGame,
                            ApkInfo = json
                        };
                        // A null result from AddGame becomes an exception, so it takes the same
                        // failure path as empty JSON.
                        var game = GamesManager.Instance.AddGame(model) ??
                                   throw new Exception(
                                       $"Add game info failed, maybe PcGameInfo Json is invalid: {json}");
                        LogHelper.LogInfo(
                            $"{game.ShowName}({game.PackageName}) start LaunchPcGame from H5Req, GameId is {game.GameId}.");

                        // Success posts nothing from this branch. The failure reply below is
                        // posted directly, skipping the registration check the Notify methods
                        // apply, and names the game by the request's name field.
                        _notifyPackageNames.Add(game.PackageName);
                        game.LaunchGame();
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                        var rsp = new GSStateRsp
                        {
                            OpType = GSOperateType.LaunchPcGame,
                            sPackageName = gameName,
                            PcGameLaunchResult = PcGameLaunchResult.LaunchFailed,
                            sDesc = e.Message
                        };
                        MsgService.PostMsg(rsp);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void NotifyAppLaunchStatus(MGameBase game, GSLaunchStateType launchStatus)
        {
            // The lambda runs later on the UI thread, so the registration check and the game's
            // state are read at that time, not when this method is called.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (!_notifyPackageNames.Contains(game?.PackageName))
                    {
                        return;
                    }

                    var rsp = new GSStateRsp
                    {
                        OpType = GSOperateType.LaunchApp,
                        sPackageName = game.PackageName,
                        LaunchingState = launchStatus
                    };
                    MsgService.PostMsg(rsp);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }

        public void NotifyAppInstalledStatus(MGameBase game)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (!_notifyPackageNames.Contains(game?.PackageName))
                    {
                        return;
                    }

                    var state = game.AppState.ConvertToGSInstallState();
                    int progress = 0;
                    // 需要上报一个进度给H5
                    if (game.AppState.IsAppGetting())
                    {
                        // While the game is being fetched, the page sees 75 percent of
                        // DownloadProgress, truncated: 60 becomes 45 and 33 becomes 24. Ready
                        // states send 100, and all others send 0.
                        progress = (int)(game.DownloadProgress * 0.75);
                    }
                    else if (game.AppState.IsAppReady())
                    {
                        progress = 100;
                    }

                    var rsp = new GSStateRsp
                    {
                        OpType = GSOperateType.InstallState,
                        sPackageName = game.PackageName,
                        InstallState = state,
                        iProgress = progress
                    };
                    MsgService.PostMsg(rsp);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }

        public void NotifyPcGameLaunchResult(MGameBase game, PcGameLaunchResult launchResult, string errMsg)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (!_notifyPackageNames.Contains(game?.PackageName))
                    {
                        return;
                    }

                    var rsp = new GSStateRsp
                    {
                        OpType = GSOperateType.LaunchPcGame,
                        sPackageName = game.ShowName,
                        PcGameLaunchResult = launchResult,
                        sDesc = errMsg
                    };
                    MsgService.PostMsg(rsp);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }
        
        private static readonly Lazy<GameH5Notifier> Lazy = new Lazy<GameH5Notifier>(() => new GameH5Notifier());
    }
}
