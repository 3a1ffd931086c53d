/*
 * A singleton that turns game-business responses into button view models and keeps APP game states
 * current by polling. RefreshGameBusinessInfo decodes the Jce struct, and GetGameBusinessInfo
 * builds a GameButtonInfo. Its AppGameInfo is taken from or added to a package-name cache for APP
 * games, and non-QR games are reported through ReqInsertGame. The button is then sized and bound
 * inside a callback given to Helper.InvokeOnUIAsync, and clicks send ReqGetGame. The get-game and
 * insert-game response handlers add package names to a poll list and start a one-second timer that
 * sends ReqGamesState for the list. The games-state handler writes state and progress into cached
 * entries and drops packages no longer in a busy state; the timer stops once the list is empty.
 * Cache and view model share the same AppGameInfo object, so state writes land on the object the
 * button holds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Zenterix.GameCenterRoom.GameButton.Model;
using Zenterix.GameCenterRoom.Model;
using BelvaTra.Tools;
using BelvaTra.UI;
using ShareGameCenterMsg;
using AppStateEnum = Zenterix.GameCenterRoom.Model.AppStateEnum;
using GameTypeEnum = Zenterix.GameCenterRoom.Model.GameTypeEnum;
using ShareGameCenterMsg.CrossMsg;
using Wup;
using Wup.Jce;
using GameButtonInfo = Zenterix.GameCenterRoom.GameButton.Model.GameButtonInfo;
using Timer = System.Timers.Timer;

namespace Zenterix.GameCenterRoom.GameButton.ViewModel
{
    /// <summary>
    /// 业务按钮相关逻辑处理
    /// </summary>
    public class GameBtnManager : ViewModelBase
    {
        public GameBtnManager()
        { 
        }

        /// <summary>
        /// Lazy&lt;T&gt; with the default constructor is thread-safe, so Instance builds one
        /// manager on first use; the public constructor still allows separate instances with their
        /// own cache and poll list.
        /// </summary>
        private static readonly Lazy<GameBtnManager> Lazy = new Lazy<GameBtnManager>(() => new GameBtnManager());
        public static GameBtnManager Instance => Lazy.Value;


        //packageName-appInfo
        private readonly ConcurrentDictionary<string, AppGameInfo> _appGameInfos = new ConcurrentDictionary<string, AppGameInfo>();
        /// <summary>
        /// Locked on itself because the System.Timers.Timer callback runs on a thread-pool thread
        /// while response handlers add to the list.
        /// </summary>
        private readonly List<string> _packageNameList = new List<string>();
        /// <summary>
        /// Created on the first StartPollingTimer call and reused after that.
        /// </summary>
        private Timer _pollingTimer;

        /// <summary>
        /// 插入对应的Info信息
        /// </summary>
        /// <param name="name"></param>
        /// <param name="info"></param>
        private void InsertAppGameInfo(string name, AppGameInfo info)
        {
            // Called only from GetGameBusinessInfo and only for APP games, so the cache never
            // holds other game types; the indexer replaces any entry already stored under the same
            // name.
            _appGameInfos[name] = info;
        }

        /// <summary>
        /// 获取对应真实配置的info 信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private AppGameInfo GetAppGameInfo(string name)
        {
            AppGameInfo appInfo;
            if (_appGameInfos.TryGetValue(name, out appInfo))
            {
                return appInfo;
            }
            // A missing key gives null, which callers treat as an untracked game.
            return null;
        }

        /// <summary>
        /// 根据 gametype-packagename映射获取 packagename
        /// </summary>
        /// <param name="appGameInfo"></param>
        /// <returns></returns>
        private string GetPackageName(GameManageModel appGameInfo)
        {
            // On an exception the error is logged and the empty string is returned.
            string packageName = "";
            try
            {
                int gameType = appGameInfo.GameType;
                // APP games use their package name when one is given. Otherwise the key is
                // Zenterix_{type}_{MD5}, hashing the game id for mini games and the game name for
                // everything else.
                switch (gameType)
                {
                    case (int)GameTypeEnum.APPGame:
                        string md5Str;
                        if (!string.IsNullOrWhiteSpace(appGameInfo.PackageName))
                        {
                            packageName = appGameInfo.PackageName;
                        }
                        else
                        {
                            md5Str = StringTools.NewGetStringMD5(appGameInfo.GameName);
                            packageName = $"Zenterix_{gameType}_{md5Str}";
                        }

                        break;
                    case (int)GameTypeEnum.MiniGame:
                        string gameIdMd5 = StringTools.NewGetStringMD5(appGameInfo.GameId);
                        packageName = $"Zenterix_{gameType}_{gameIdMd5}";
                        break;
                    default:
                        string gameNameMd5 = StringTools.NewGetStringMD5(appGameInfo.GameName);
                        packageName = $"Zenterix_{gameType}_{gameNameMd5}";
                        break;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return packageName;
        }

        /// <summary>
        /// 处理按钮信息回包，用于展示UI。
        /// </summary>
        /// <param name="rsp"></param>
        /// <returns></returns>
        public GameButtonInfo GetGameBusinessInfo(GameBusinessMsgInfo rsp)
        {
            try
            {
                GameButtonInfo vm = new GameButtonInfo();

                if (rsp.ButtonInfo != null)
                {
                    vm.BtnTextStyle = rsp.ButtonInfo.BtnTextStyle;
                    vm.BtnTextInfo = rsp.ButtonInfo.BtnTextInfo;
                    vm.BtnImgUrl = rsp.ButtonInfo.BtnImageUrlMap;
                }
                // The button style is copied even when ButtonInfo is null.
                vm.ButtonStyle = (int)rsp.BtnStyle;

                var packageName = GetPackageName(rsp.AppGameInfo);
                AppGameInfo app = null;
                // rsp.AppGameInfo must be non-null; RefreshGameBusinessInfo checks this before
                // calling.
                bool isAPPGame = rsp.AppGameInfo.GameType == (int) GameTypeEnum.APPGame;

                //目前APP游戏没有变更业务游戏的需求，先在本地缓存
                if (isAPPGame)
                {
                    // A later refresh of the same APP game reuses the cached object, keeping its
                    // state and progress instead of starting over.
                    app = GetAppGameInfo(packageName);
                }

                if (app == null)
                {
                    app = new AppGameInfo();
                    //实际游戏配置
                    app.PackageName = packageName;
                    app.GameType = (GameTypeEnum)rsp.AppGameInfo.GameType;
                    // Ad info is set only when the object is created; a cached APP entry keeps the
                    // value from its first response.
                    app.MiniGameAdInfo = rsp.MiniGameAdInfo;
                    if (isAPPGame)
                    {
                        InsertAppGameInfo(packageName, app);
                    }
                    else
                    {
                        // Non-APP games get a new object each time, marked Installed, and are not
                        // cached, so no state response in this class updates them.
                        app.AppState = AppStateEnum.Installed;
                    }
                }

                vm.AppGameInfo = app;

                bool isQrCode = rsp.AppGameInfo.IsQrCode;
                vm.IsQrCode = isQrCode;

                // QR-code games are not reported through ReqInsertGame.
                if (!isQrCode)
                {
                    //上报游戏信息至游戏中心
                    GameRoomProxy.Instance.ReqInsertGame(rsp.AppGameInfo);
                }

                return vm;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            // On an exception null is returned; the refresh still passes it to InitDataVm, so that
            // button ignores clicks and reports "download".
            return null;
        }

        //刷新按钮
        public void RefreshGameBusinessInfo(JceStruct jce, System.Windows.FrameworkElement element)
        {
            try
            {
                GameBusinessMsgInfo rsp = WupHelper.JceToResp<GameBusinessMsgInfo>(jce);
                // Both are checked here because GetGameBusinessInfo reads rsp.AppGameInfo.GameType
                // without a check.
                if (rsp == null || rsp.AppGameInfo == null)
                {
                    LogHelper.LogError("RefreshGameBusinessInfo error, rsp is null.");
                    return;
                }

                //数据处理
                var data = GetGameBusinessInfo(rsp);

                //刷新按钮UI
                Helper.InvokeOnUIAsync(() =>
                {
                    // Exceptions inside the callback are caught here, since the outer try does not
                    // cover a callback run later.
                    try
                    {
                        // Elements that are not a GameBaseButton are left untouched.
                        if (element is GameBaseButton button)
                        {
                            ShareGameCenterMsg.GameButtonInfo btnInfo = rsp.ButtonInfo;
                            if (btnInfo != null)
                            {
                                // Sizing goes through Init's rules (for example, a zero height
                                // keeps the XAML height) and is skipped when ButtonInfo is null.
                                button.Init(btnInfo.BtnHeight, btnInfo.BtnWidth, btnInfo.BtnFontSize, btnInfo.BtnRadius);
                            }
                            button.InitDataVm(data);
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //游戏插入信息回包
        public void HandleCrossInsertGameRsp(CrossInsertGameRsp rsp)
        {
            try
            {
                if (rsp == null)
                {
                    LogHelper.LogError("HandleCrossInsertGameRsp error, rsp is null.");
                    return;
                }

                CrossGameStateInfo gameInfo = rsp.tGameState;
                if (gameInfo == null)
                {
                    LogHelper.LogError("HandleCrossInsertGameRsp error, rsp.tGameState is null.");
                    return;
                }

                // Looks up by package name, so a response for a package not in the cache is
                // ignored.
                AppGameInfo app = GetAppGameInfo(gameInfo.sPackageName);
                if (app != null)
                {
                    // The cast goes through int, so GameState and AppStateEnum values are matched
                    // by number, not by name.
                    int status = (int)gameInfo.eGameState;
                    app.AppState = (AppStateEnum)status;
                    app.DownloadProgress = gameInfo.fDownloadProgress;

                    // A busy state puts the package on the poll list and makes sure the timer
                    // runs; other states leave polling as it is.
                    if (app.AppState == AppStateEnum.Downloading || 
                        app.AppState == AppStateEnum.Installing || 
                        app.AppState == AppStateEnum.Launching || 
                        app.AppState == AppStateEnum.Uninstalling)
                    {
                        InsertGame(app.PackageName);
                        StartPollingTimer();
                    }
                }

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //游戏操作时的按钮事件处理
        public void GameButtonClick(AppGameInfo appInfo)
        {
            try
            {
                if (appInfo == null)
                {
                    return;
                }

                // Only a request is sent; the new state arrives later through the response
                // handlers below.
                GameRoomProxy.Instance.ReqGetGame(appInfo);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //获取button上报名字
        public string GetButtonReportName(AppGameInfo appInfo, bool isQrCode)
        {
            // A QR code wins over a null appInfo.
            if (isQrCode)
            {
                return "qrcode";
            }

            if (appInfo == null)
            {
                return "";
            }

            string buttonName = "";
            try
            {
                // Example: Installed gives "play" for a mini game and "open" otherwise; states
                // with no case, such as Installing, Launching and Uninstalling, give the empty
                // string.
                switch (appInfo.AppState)
                {
                    //未安装 下载、安装 失败后
                    case AppStateEnum.None:
                    case AppStateEnum.DownloadError:
                    case AppStateEnum.InstallError:
                        buttonName = "download";
                        break;
                    //下载中
                    case AppStateEnum.Downloading:
                        buttonName = "pause";
                        break;
                    //暂停下载
                    case AppStateEnum.Paused:
                        buttonName = "continue";
                        break;
                    //下载完成
                    case AppStateEnum.Downloaded:
                        buttonName = "install";
                        break;
                    //已安装 运行
                    case AppStateEnum.Installed:
                    case AppStateEnum.Running:
                        if (appInfo.GameType == GameTypeEnum.MiniGame)
                        {
                            buttonName = "play";
                        }
                        else
                        {
                            buttonName = "open";
                        }
                        break;
                    //需要更新
                    case AppStateEnum.NeedUpdate:
                        buttonName = "update";
                        break;
                    case AppStateEnum.Reserve:
                        buttonName = "order";
                        break;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return buttonName;
        }

        //查询游戏状态回包
        public void HandleCrossGetGameRsp(CrossGetGameRsp rsp)
        {
            try
            {
                if (rsp == null)
                {
                    LogHelper.LogError("HandleCrossGetGameRsp error, rsp is null.");
                    return;
                }
                // The package is polled whether or not it is cached; InsertGame keeps it from
                // being listed twice.
                InsertGame(rsp.sPackageName);
                StartPollingTimer();
                LogHelper.LogInfo("get CrossGetGameRsp, packageName:" + rsp.sPackageName);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //插入游戏信息
        private void InsertGame(string packageName)
        {
            lock (_packageNameList)
            {
                // Each name is kept once, so repeated responses do not add duplicate entries to
                // the state request.
                if (!_packageNameList.Contains(packageName))
                {
                    _packageNameList.Add(packageName);
                }
            }
        }

        //删除游戏信息
        private void RemoveGame(string packageName)
        {
            lock (_packageNameList)
            {
                if (_packageNameList.Contains(packageName))
                {
                    _packageNameList.Remove(packageName);
                }
            }
        }

        //开启定时查询游戏状态定时器
        private void StartPollingTimer()
        {
            if (_pollingTimer == null)
            {
                _pollingTimer = new Timer();
                // With AutoReset left at its default of true, Elapsed fires every 1000 ms until
                // Stop.
                _pollingTimer.Interval = 1000;
                _pollingTimer.Elapsed += PollingTimer_Elapsed;
            }

            // A timer stopped after the list emptied starts again here on the next busy response.
            if (!_pollingTimer.Enabled)
            {
                _pollingTimer.Start();
            }
        }

        //定时查询游戏状态定时器响应
        private void PollingTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                lock (_packageNameList)
                {
                    // The request is made inside the lock, so handlers cannot change the list
                    // during the call; an empty list is still sent once before the timer stops.
                    GameRoomProxy.Instance.ReqGamesState(_packageNameList);
                    // Example: one package reported Installed is removed by the state handler, and
                    // the next tick sends an empty request and stops the timer.
                    if (_packageNameList.Count <= 0)
                    {
                        _pollingTimer?.Stop();
                    }
                }
            }
            catch (Exception e0)
            {
                LogHelper.LogError(e0.Message);
            }
        }

        //查询游戏状态回包（一次请求N个游戏）
        public void HandleCrossGamesStateRsp(CrossGamesStateRsp rsp)
        {
            try
            {
                if (rsp == null || rsp.vGamesState == null)
                {
                    return;
                }

                foreach (var gameInfo in rsp.vGamesState)
                {
                    // Only cached APP entries get the new state, but the removal below runs for
                    // every package in the response.
                    AppGameInfo app = GetAppGameInfo(gameInfo.sPackageName);
                    if (app != null)
                    {
                        int status = (int)gameInfo.eGameState;
                        app.AppState = (AppStateEnum)status;
                        app.DownloadProgress = gameInfo.fDownloadProgress;
                    }

                    // Any state other than these four busy ones drops the package from polling.
                    if (gameInfo.eGameState != GameState.Downloading && 
                        gameInfo.eGameState != GameState.Installing && 
                        gameInfo.eGameState != GameState.Launching &&
                        gameInfo.eGameState != GameState.Uninstalling)
                    {
                        RemoveGame(gameInfo.sPackageName);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
