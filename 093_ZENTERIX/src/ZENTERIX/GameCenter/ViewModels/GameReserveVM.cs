/*
 * Keeps the logged-in user's game reservations in step with the server, and reacts when a reserved
 * game goes live. OnBusRecvMsg receives login-state notices from the message bus. On login it
 * refreshes the displayed reserved list, checks after a delay which reserved games are now live,
 * and pulls the reserve state of unreleased games. On logout it empties the list and turns
 * Reserved games back to Reserve. A push signal registered in the constructor feeds release
 * bubbles through the same re-register, notify and auto-download steps as the delayed check.
 * Public methods reserve, cancel, report downloads and prune the list. Every network call is a
 * TafReq whose callback runs later, and changes to MyReservedGames are posted to the UI thread
 * through Helper.InvokeOnUIAsync.
 */
using GameRelease;
using GameRecommend;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using ShareGameCenterMsg;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Wup.Jce;
using Wup;
using System.Text.Json;
using System.Threading.Tasks;
using System.Text;

namespace Zenterix.GameCenter.ViewModels
{
    /// <summary>
    /// 游戏预约中心，集中处理预约/上线/判断游戏上下线/推送游戏上线消息等逻辑
    /// 限产游戏列表的逻辑不归本类处理
    /// </summary>
    internal class GameReserveVM : ViewModelBase
    {
        /// <summary>
        /// The list bound for display. GetMyReservedGamesList and logout replace it as a whole.
        /// RemoveReservedGameFromList and CancelReserveGame remove single items from it. Every
        /// write goes through Helper.InvokeOnUIAsync, so bindings only see UI-thread changes.
        /// </summary>
        public ObservableCollection<MGameBase> MyReservedGames
        {
            get => _myReservedGames;
            set => Set(nameof(MyReservedGames), ref _myReservedGames, value);
        }

        /// <summary>
        /// True only while a myGameReserveList request is in flight. GetMyReservedGamesList sets it
        /// just before sending. It clears it on each early return, and first thing in the response
        /// callback, so a failed response also ends the loading state.
        /// </summary>
        public bool IsDataLoading
        {
            get => _isDataLoading;
            set => Set(nameof(IsDataLoading), ref _isDataLoading, value);
        }

        private bool _isDataLoading;
        /// <summary>
        /// 当前用户是否登录
        /// </summary>
        private bool _isLogin;
        /// <summary>
        /// 监听登录状态变化通知
        /// </summary>
        private MsgBusImpl _busImpl;
        /// <summary>
        /// 所有未上线游戏列表[PackageName]
        /// </summary>
        private HashSet<string> _allUnreleasedGames = new HashSet<string>();
        /// <summary>
        /// 已登录用户的预约游戏列表
        /// </summary>
        private ObservableCollection<MGameBase> _myReservedGames = new ObservableCollection<MGameBase>();
        /// <summary>
        /// 最近的拉取预约列表数据的时间
        /// </summary>
        private DateTime _lastGetMyReservedGamesListTime = new DateTime(1970, 01, 01);
        #region 构造
        /// <summary>
        /// Wiring happens in two parts. The login listener is registered on the calling thread. The
        /// release push signal is registered on a task started on TaskService.Current. Each part
        /// logs its own exception and does not rethrow, so a failure in one leaves the other in
        /// place.
        /// </summary>
        public GameReserveVM()
        {
            try
            {
                //监听LoginStateChangeNotcie
                if (_busImpl == null)
                {
                    // The subscription key is the notice type's full name string. OnBusRecvMsg
                    // compares the incoming uri against the same string, so both sides must keep
                    // using typeof(LoginStateChangeNotcie).ToString().
                    _busImpl = new MsgBusImpl();
                    //添加消息接收注册
                    _busImpl.Registers.Add(typeof(LoginStateChangeNotcie).ToString());
                    // The receive handler is attached before the instance is handed to
                    // MsgService.Register.
                    _busImpl.InvokeBusRecv += OnBusRecvMsg;
                    //注册本当前实例
                    MsgService.Register(_busImpl);
                }

                //监听游戏上线推送
                Task.Factory.StartNew(() =>
                {
                    // The exception is caught inside the task body so that a failed registration
                    // is logged. It is not left on a task that nothing observes.
                    try
                    {
                        // The last argument is a lambda rather than a copied bool. NetService
                        // therefore reads the current _isLogin whenever it calls the lambda, and
                        // that value tracks each login notice handled in OnBusRecvMsg.
                        NetService.Instance.RegisterSignal(1800007, OnCallGameReleaseUserSysMsgNotice,
                            () => _isLogin);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.Current);

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion

        /// <summary>
        /// 处理登录消息
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="data"></param>
        /// <param name="sender"></param>
        /// <param name="bcross"></param>
        /// <param name="objMap"></param>
        private void OnBusRecvMsg(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            // Any decode or dispatch exception is logged and swallowed, so the bus never sees it.
            try
            {
                if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    // The raw bus bytes are decoded as a LoginStateChangeNotcie; bLogined drives
                    // everything below.
                    LoginStateChangeNotcie rsp = WupHelper.ByteToResp<LoginStateChangeNotcie>(data.ToArray());
                    // The flag is stored before any follow-up request starts, so the push-signal
                    // predicate already reflects the new state when those requests run.
                    _isLogin = rsp.bLogined;
                    // On login three independent requests start. GetMyReservedGamesList runs
                    // without a frequency limit, because limitFrequency defaults to false. The
                    // 3-second delayed check for released games starts next, then the
                    // unreleased-status pull. None waits for another, so their responses can
                    // arrive in any order.
                    if (rsp.bLogined)
                    {
                        //获取预约的游戏列表
                        GetMyReservedGamesList();
                        // This method is async void, so the call returns at its first await and
                        // the handler continues at once.
                        CheckMyReservedGamesWithDelayAsync();
                        //获取所有未上线游戏状态
                        UpdateUnreleasedGamesStatus();
                    }
                    else
                    {
                        //重置游戏预约状态
                        Helper.InvokeOnUIAsync(() =>
                        {
                            // A new empty collection replaces the old one rather than clearing it,
                            // so the change goes through the property setter's notification.
                            MyReservedGames = new ObservableCollection<MGameBase>();
                        });
                        // The reset runs on the bus thread right away. The list replacement above
                        // is only queued to the UI thread, so the two can complete in either
                        // order.
                        ResetAllUnreleasedGames();
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 处理游戏上线推送
        /// </summary>
        /// <param name="bytes"></param>
        private void OnCallGameReleaseUserSysMsgNotice(List<byte> bytes)
        {
            // The push payload is a Jce-encoded BubbleInfoNotify. ReadFrom fills rsp from the
            // stream.
            try
            {
                //解析数据
                JceInputStream s = new JceInputStream(bytes.ToArray());
                GameRelease.BubbleInfoNotify rsp = new GameRelease.BubbleInfoNotify();
                rsp.ReadFrom(s);
                // An empty or missing bubble list is logged and the whole push is dropped.
                if (rsp?.vBubble == null || rsp.vBubble.Count <= 0)
                {
                    LogHelper.LogError($"OnCallGameReleaseUserSysMsgNotice error, vBubble.Count is {rsp?.vBubble?.Count}");
                    return;
                }

                // Both counters only feed the summary log at the end. reservedGamesCount counts
                // bubbles that carry extra info, and autoDownloadCount counts downloads actually
                // started.
                int reservedGamesCount = 0;
                int autoDownloadCount = 0;
                foreach (BubbleInfo bubble in rsp.vBubble)
                {
                    // A bubble with blank sExtraInfo is treated as a game that has not gone live.
                    // It is skipped and not counted, but it still appears in the vBubble.Count
                    // total of the summary.
                    if (string.IsNullOrWhiteSpace(bubble.sExtraInfo))
                    {
                        LogHelper.LogInfo($"OnCallGameReleaseUserSysMsgNotice ignored, {bubble.sBubbleContent}({bubble.lBubbleId}) 游戏还没上线");
                        continue;
                    }
                    // This counts bubbles that carry extra info, including those later skipped for
                    // a blank pcGameInfoJson. For example, with three bubbles where one has blank
                    // extra info, one has an empty pcGameInfoJson and one is complete, the summary
                    // reads 3 reserved and 2 released.
                    reservedGamesCount++;

                    // With Dictionary<string, object>, System.Text.Json stores each value as a
                    // JsonElement. ToString on a JsonElement gives the plain text of a string or
                    // number, so "123" and 123 both parse. Malformed JSON throws, and the outer
                    // catch then abandons the remaining bubbles too.
                    var value = JsonSerializer.Deserialize<Dictionary<string, object>>(bubble.sExtraInfo);
                    string json = "";
                    if (value.ContainsKey("pcGameInfoJson"))
                    {
                        json = value["pcGameInfoJson"]?.ToString();
                    }
                    long gameId = 0;
                    if (value.ContainsKey("gameId"))
                    {
                        // If gameId is missing or unparseable it stays 0, and "0" is what AddGame
                        // receives below.
                        long.TryParse(value["gameId"]?.ToString(), out gameId);
                    }
                    bool autoDl = false;
                    if (value.ContainsKey("wifi"))
                    {
                        // wifi may arrive as a number or a string. For example, 1 and "1" both
                        // give autoDl true, while 0, "true" or a missing key give false.
                        int.TryParse(value["wifi"]?.ToString(), out var wifi);
                        autoDl = wifi == 1;
                    }
                    string gameName = "";
                    if (value.ContainsKey("gameName"))
                    {
                        gameName = value["gameName"]?.ToString();
                    }
                    // A released bubble without ApkInfo cannot be added as a game. It is only
                    // removed from the displayed list, and only when a game name is present to
                    // derive its package.
                    if (string.IsNullOrWhiteSpace(json))
                    {
                        LogHelper.LogError($"OnCallGameReleaseUserSysMsgNotice error, {bubble.sBubbleContent}({bubble.lBubbleId}) ApkInfo IsNullOrWhiteSpace, try to remove {gameName} from list.");
                        if (!string.IsNullOrWhiteSpace(gameName))
                        {
                            // The package name is derived from type 1 plus the game name alone.
                            // This is the same derivation used for packageOld below, so it matches
                            // the entry made while the game was unreleased.
                            string packageName = GamesManager.Instance.GeneratePackageName(new GameManageModel
                            {
                                GameType = 1,
                                GameName = gameName
                            });
                            // Removal is posted to the UI thread and matches on PackageName.
                            RemoveReservedGameFromList(packageName);
                        }
                        continue;
                    }

                    // 上线后 ApkInfo 会改变，应该重新定包。
                    var oPC = JsonSerializer.Deserialize<CommonApkInfo>(json);
                    // packageOld is derived from type 1 and ShowName. ChangePackageName then moves
                    // that entry to the ApkInfo's PackageName before AddGame runs with the new
                    // ApkInfo, so the rename happens first and AddGame then works with the
                    // released package name.
                    var packageOld = GamesManager.Instance.GeneratePackageName(new GameManageModel { GameType = 1, GameName = oPC.ShowName });
                    // The rename must come before AddGame below. That keeps the released game
                    // under oPC.PackageName instead of the name-derived one.
                    GamesManager.Instance.ChangePackageName(packageOld, oPC.PackageName);

                    // 加入新游戏
                    var gameManage = new GameManageModel
                    {
                        GameType = 1,
                        ApkInfo = json,
                        GameId = gameId.ToString(),
                    };
                    // Only type, ApkInfo and GameId are supplied here. The returned game is used
                    // directly for state notice, download and the UI push.
                    var game = GamesManager.Instance.AddGame(gameManage);

                    //更新游戏状态
                    GameCenterService.Instance.NoticeGameState(game);

                    //执行自动下载
                    if (game.AppState.IsAbleToGet())
                    {
                        // Auto-download needs both conditions: the game's state must allow getting
                        // it, and the user must have opted in through wifi == 1.
                        if (autoDl)
                        {
                            autoDownloadCount++;
                            // The game is fetched in PreOrderGet mode, with the two flags passed
                            // as given.
                            game.GetGame(AppGetModeEnum.PreOrderGet, false, true);
                        }
                    }
                    else
                    {
                        // A state that blocks getting the game is only logged. PushGetGameRsp
                        // below still runs for this game.
                        LogHelper.LogError($"OnCallGameReleaseUserSysMsgNotice warn, [{game.ShowName}({game.PackageName})] 当前状态不允许获取: {game.AppState}");
                    }

                    // 活动UI要求
                    GameCenterService.Instance.PushGetGameRsp(game.PackageName);
                }
                // The summary reports bubbles received, bubbles with extra info, and downloads
                // started.
                LogHelper.LogInfo($"OnCallGameReleaseUserSysMsgNotice finished, {rsp.vBubble.Count}款预约游戏, {reservedGamesCount}款上线游戏, {autoDownloadCount}款游戏进行了自动下载");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 获取我预约的游戏列表
        /// </summary>
        private async void CheckMyReservedGamesWithDelayAsync()
        {
            // This is async void, so it must catch its own exceptions. Any exception is logged
            // here instead of reaching the caller's context.
            try
            {
                // It waits 3 seconds after the login notice before asking which reserved games are
                // now live.
                await Task.Delay(3000);
                GetMyGameReserveReq req = new GetMyGameReserveReq
                {
                    tId = FXService.Instance.UserId(true)
                };
                // The response arrives later on OnCheckMyReservedGamesRsp. This method returns
                // once the request is handed to NetService.
                TafReq tafReq = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "webGameDownloadui", "getMyGameReserve"),
                    OnCallRsp = OnCheckMyReservedGamesRsp
                };
                // The send is fire-and-forget; nothing here awaits the reply.
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 获取我预约的游戏列表
        /// </summary>
        /// <param name="obj"></param>
        private void OnCheckMyReservedGamesRsp(TafRsp obj)
        {
            // This handles the getMyGameReserve reply. Unreleased games are registered, and
            // released games go through the same steps as the push handler: rename, re-add,
            // notify, optional auto-download, and UI push.
            try
            {
                // A non-zero iSuccess or retCode, or a missing rspPack, is a transport failure. It
                // is logged and nothing else changes.
                if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"GetMyGameReserve error, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, obj.rspPack is null? {obj.rspPack == null}");
                    return;
                }

                GetMyGameReserveResp rsp = WupHelper.PacketToResp<GetMyGameReserveResp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("GetMyGameReserve failed, rsp is null.");
                    return;
                }

                // An empty games list is normal for a user with no reservations, so it is logged
                // at info level, not as an error.
                if (rsp.games == null || rsp.games.Count <= 0)
                {
                    LogHelper.LogInfo($"GetMyGameReserve ignored, rsp.games.Count is {rsp?.games?.Count}.");
                    return;
                }

                int reserveCount = 0;
                int autoDownloadCount = 0;
                foreach (var game in rsp.games)
                {
                    // A postStatus other than 1 means the game is not yet live. It is added with
                    // IsReserved forced true and its PostStatus, then skipped. It is not counted
                    // in reserveCount.
                    if (game.postStatus != 1)
                    {
                        GameManageModel gameModel = new GameManageModel
                        {
                            GameType = 1,
                            PostStatus = game.postStatus,
                            IsReserved = true, // 这个字段表示是否预约，这里必然是true，所以不提供接口参数的赋值
                            ApkInfo = game.pcGameInfoJson,
                            GameId = game.gameId.ToString(),
                            PackageName = game.adrPackageName,
                            GameName = game.gameName,
                            GameIcon = game.gameIcon,
                        };
                        // newGame.PackageName is logged next to adrPackageName because
                        // GamesManager may assign a different package than the one the server
                        // sent.
                        var newGame = GamesManager.Instance.AddGame(gameModel);
                        LogHelper.LogInfo($"GetMyGameReserve [{game.gameName}({game.adrPackageName}/{newGame.PackageName})] 游戏还没上线, postStatus: {game.postStatus}, gameId: {game.gameId}.");
                        continue;
                    }
                    // reserveCount counts only games with postStatus 1, including those then
                    // skipped for a blank pcGameInfoJson.
                    reserveCount++;

                    // A live game without ApkInfo is removed from the displayed list by its
                    // name-derived package, as in the push handler.
                    if (string.IsNullOrWhiteSpace(game.pcGameInfoJson))
                    {
                        LogHelper.LogError($"GetMyGameReserve error, [{game.gameName}({game.adrPackageName})] ApkInfo IsNullOrWhiteSpace, try to remove {game.gameName} from list.");
                        if (!string.IsNullOrWhiteSpace(game.gameName))
                        {
                            string packageName = GamesManager.Instance.GeneratePackageName(new GameManageModel
                            {
                                GameType = 1,
                                GameName = game.gameName
                            });
                            RemoveReservedGameFromList(packageName);
                        }
                        continue;
                    }

                    // 上线后 ApkInfo 会改变，应该重新定包。
                    var oPC = JsonSerializer.Deserialize<CommonApkInfo>(game.pcGameInfoJson);
                    // The name-derived package is moved to the ApkInfo's PackageName before
                    // re-adding, as in the push handler.
                    var packageOld = GamesManager.Instance.GeneratePackageName(new GameManageModel { GameType = 1, GameName = oPC.ShowName });
                    GamesManager.Instance.ChangePackageName(packageOld, oPC.PackageName);

                    // The re-add supplies only type, ApkInfo and GameId, as the push handler does.
                    GameManageModel gameManage = new GameManageModel
                    {
                        GameType = 1,
                        ApkInfo = game.pcGameInfoJson,
                        GameId = game.gameId.ToString(),
                    };
                    //重新加入游戏（主要是更新安装时间等变化的字段）
                    var p = GamesManager.Instance.AddGame(gameManage);

                    //更新游戏状态
                    GameCenterService.Instance.NoticeGameState(p);

                    //执行自动下载
                    if (p.AppState.IsAbleToGet())
                    {
                        //自动下载
                        if (game.isReserveWifi == 1)
                        {
                            // isReserveWifi == 1 is the user's opt-in stored on the server. The
                            // push handler reads the same choice from the bubble's wifi key
                            // instead.
                            autoDownloadCount++;
                            p.GetGame(AppGetModeEnum.PreOrderGet, false, true);
                        }
                    }
                    else
                    {
                        // A blocked state is only logged; the UI push below still goes out.
                        LogHelper.LogError($"GetMyGameReserve warn, [{p.ShowName}({p.PackageName})] 当前状态不允许获取: {p.AppState}");
                    }

                    // 活动UI要求
                    GameCenterService.Instance.PushGetGameRsp(p.PackageName);
                }
                // The summary reports games returned, games live, and downloads started.
                LogHelper.LogInfo($"GetMyGameReserve finished, {rsp.games.Count}款预约游戏, {reserveCount}款上线游戏, {autoDownloadCount}款游戏进行了自动下载");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 添加未上线游戏Package
        /// </summary>
        /// <param name="packageName"></param>
        public void AddUnreleasedGame(string packageName)
        {
            // The set is shared with ResetAllUnreleasedGames, which iterates it under the same
            // lock. HashSet ignores a duplicate add, so the same package appears once however
            // often it is reported.
            lock (_allUnreleasedGames)
            {
                _allUnreleasedGames.Add(packageName);
            }
        }

        /// <summary>
        /// 设置所有预约状态的未上线游戏到未预约状态
        /// </summary>
        private void ResetAllUnreleasedGames()
        {
            // The lock is held for the whole loop, so AddUnreleasedGame blocks until every game
            // has been visited. The set is not cleared here, so the same packages are revisited on
            // each later logout.
            lock (_allUnreleasedGames)
            {
                foreach (var packageName in _allUnreleasedGames)
                {
                    // Each package has its own try, so one failing lookup or state change does not
                    // stop the rest.
                    try
                    {
                        var game = GamesManager.Instance.FindGame(packageName);
                        // Only Reserved becomes Reserve. Games not found, or in any other state
                        // such as installed or downloading, are left as they are.
                        if (game?.AppState == AppStateEnum.Reserved)
                        {
                            game.AppState = AppStateEnum.Reserve;
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 更新未上线游戏的游戏状态
        /// </summary>
        private void UpdateUnreleasedGamesStatus()
        {
            // This asks GameBizUI for the user's reserve flag on each unreleased game. It updates
            // AppState only on games GamesManager already knows.
            try
            {
                GetPcGameStatusListReq req = new GetPcGameStatusListReq
                {
                    userId = FXService.Instance.UserId(true)
                };
                TafReq tafReq = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "GameBizUI", "getPcGameStatusList"),
                    OnCallRsp = (TafRsp obj) =>
                    {
                        try
                        {
                            // Transport failures and a non-zero rsp.code are each logged and end
                            // the callback without touching any game.
                            if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                            {
                                LogHelper.LogError($"UpdateUnreleasedGamesStatus failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, or obj.rspPack is null.");
                                return;
                            }

                            GetPcGameStatusListRsp rsp = WupHelper.PacketToResp<GetPcGameStatusListRsp>(obj.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("UpdateUnreleasedGamesStatus failed, rsp is null.");
                                return;
                            }
                            if (rsp.code != 0)
                            {
                                LogHelper.LogError($"UpdateUnreleasedGamesStatus failed, code: {rsp.code}.");
                                return;
                            }

                            LogHelper.LogInfo($"Going to UpdateUnreleasedGamesStatus, games count: {rsp.reserveList?.Count}.");
                            // A null or empty reserveList leaves every game's state as it was.
                            if (rsp.reserveList == null || rsp.reserveList.Count <= 0)
                            {
                                return;
                            }
                            foreach (var kv in rsp.reserveList)
                            {
                                // Unlike the release paths, the package is derived from the game
                                // name together with adrPackageName, so the lookup matches how
                                // these games were added.
                                var packageName = GamesManager.Instance.GeneratePackageName(new GameManageModel
                                {
                                    GameType = 1,
                                    GameName = kv.gameName,
                                    PackageName = kv.adrPackageName
                                });

                                // Games unknown to GamesManager are skipped, not added, so this
                                // pull never creates entries.
                                var game = GamesManager.Instance.FindGame(packageName);
                                if (game != null)
                                {
                                    // Only isReserve == 1 gives Reserved. Any other value, such as
                                    // 0 or 2, gives Reserve.
                                    game.AppState = kv.isReserve == 1 ? AppStateEnum.Reserved : AppStateEnum.Reserve;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
#region 上报
        /// <summary>
        /// This sends a one-way download event for gameId. The reply is only checked for logging,
        /// and nothing in this class changes from it.
        /// </summary>
        public void ReportGameDownloading(int gameId)
        {
            try
            {
                // Ids of zero or below are not reported.
                if (gameId <= 0) return;
                // This request uses UserId() without the true argument that the other requests
                // pass.
                GameDlEventReportReq req = new GameDlEventReportReq
                {
                    tId = FXService.Instance.UserId(),
                    gameId = gameId,
                    action = 2, // 下载
                };
                TafReq tafReq = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "webGameDownloadui", "gameDlEventReport"),
                    OnCallRsp = (TafRsp obj) =>
                    {
                        try
                        {
                            if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                            {
                                LogHelper.LogError($"ReportGameDownloading failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, or obj.rspPack is null.");
                                return;
                            }

                            GameDlEventReportRsp rsp = WupHelper.PacketToResp<GameDlEventReportRsp>(obj.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("ReportGameDownloading failed, rsp is null.");
                                return;
                            }
                            // If response is null, the lifted comparison null != 0 is true, so a
                            // missing response body is also logged as a failure.
                            if (rsp.response?.res != 0)
                            {
                                LogHelper.LogError($"ReportGameDownloading failed, rsp.response.res: {rsp.response?.res}, rsp.response.msg: {rsp.response?.msg}.");
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
#endregion

        /// <summary>
        /// Removes the first list entry whose PackageName matches. Blank names return at once, and
        /// an unknown package changes nothing.
        /// </summary>
        public void RemoveReservedGameFromList(string packageName)
        {
            if (string.IsNullOrWhiteSpace(packageName))
            {
                return;
            }
            // Search and removal both run on the UI thread, the same thread that replaces
            // MyReservedGames. The item is removed after the loop so the collection is not
            // modified while being enumerated, which would throw.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    MGameBase game = null;
                    foreach (MGameBase mGameBase in MyReservedGames)
                    {
                        if (mGameBase.PackageName == packageName)
                        {
                            game = mGameBase;
                            break;
                        }
                    }
                    if (game != null)
                    {
                        MyReservedGames.Remove(game);
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }

        /// <summary>
        /// 获取预约游戏列表
        /// </summary>
        /// <param name="limitFrequency">true: 限制查询频率, false: 不限制查询频率</param>
        public void GetMyReservedGamesList(bool limitFrequency = false)
        {
            // This rebuilds MyReservedGames from myGameReserveList. It is called on every login,
            // and the frequency limit is only applied when the caller asks for it.
            try
            {
                // With no login nothing is requested, and the loading flag is cleared in case a
                // caller set it.
                if (!FXService.Instance.bLogined)
                {
                    IsDataLoading = false;
                    return;
                }
                // With limitFrequency true, a call less than 10 seconds after the last send is
                // dropped. For example, a send 7 seconds after the last one is skipped, while one
                // 11 seconds after goes out. The 1970 starting value means the first call is never
                // limited.
                if (limitFrequency && DateTime.Now - _lastGetMyReservedGamesListTime < TimeSpan.FromSeconds(10))
                {
                    IsDataLoading = false;
                    return;
                }

                IsDataLoading = true;
                // The timestamp is taken at send time, not on success, so a failed request still
                // starts the 10-second window.
                _lastGetMyReservedGamesListTime = DateTime.Now;

                MyGameReserveListReq req = new MyGameReserveListReq
                {
                    tId = FXService.Instance.UserId(true),
                };
                TafReq tafReq = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "webGameDownloadui", "myGameReserveList"),
                    OnCallRsp = (TafRsp obj) =>
                    {
                        try
                        {
                            // This is cleared before any check, so every outcome of the callback,
                            // including failures and parse exceptions, ends the loading state.
                            IsDataLoading = false;
                            if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                            {
                                LogHelper.LogError($"GetMyReservedGamesList failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, obj.rspPack is null? {obj.rspPack == null}");
                                return;
                            }
                            MyGameReserveListResp rsp = WupHelper.PacketToResp<MyGameReserveListResp>(obj.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("GetMyReservedGamesList failed, rsp is null.");
                                return;
                            }
                            // A null response body counts as failure, because null != 0 is true.
                            if (rsp.response?.res != 0)
                            {
                                LogHelper.LogError($"GetMyReservedGamesList failed, rsp.response.res: {rsp.response?.res}, rsp.response.msg: {rsp.response?.msg}.");
                                return;
                            }

                            // 创建临时列表
                            ObservableCollection<MGameBase> tempGameList = new ObservableCollection<MGameBase>();
                            // Collects one "name_id_postStatus_isReserve" fragment per game for
                            // the final log line.
                            var stringBuilder = new StringBuilder();

                            // 加入游戏
                            if (rsp.gameDetailList?.Count > 0)
                            {
                                foreach (var game in rsp.gameDetailList)
                                {
                                    stringBuilder.Append($", {game.gameName}_{game.gameId}_{game.postStatus}_{game.isReserve}");

                                    // A live game with no ApkInfo is not added or shown. It is
                                    // marked _ApkInfoEmpty in the log.
                                    if (game.postStatus == 1 && string.IsNullOrWhiteSpace(game.pcGameInfoJson))
                                    {
                                        stringBuilder.Append("_ApkInfoEmpty");
                                        continue;
                                    }
                                    // Every listed game is re-added, including unreserved ones,
                                    // with IsReserved taken from isReserve == 1.
                                    GameManageModel gameManage = new GameManageModel
                                    {
                                        GameType = 1,
                                        PostStatus = game.postStatus,
                                        IsReserved = game.isReserve == 1,
                                        ApkInfo = game.pcGameInfoJson,
                                        GameId = game.gameId.ToString(),
                                        PackageName = game.adrPackageName,
                                        GameName = game.gameName,
                                        GameIcon = game.gameIcon,
                                    };

                                    // 重新加入游戏（主要是更新安装时间等变化的字段）
                                    var p = GamesManager.Instance.AddGame(gameManage);

                                    // 已预约且未就绪、非卸载中、非等待更新的游戏加入预约列表
                                    if (p != null
                                        && game.isReserve == 1
                                        && !p.AppState.IsAppReady()
                                        && p.AppState != AppStateEnum.Uninstalling
                                        && p.AppState != AppStateEnum.NeedUpdate)
                                    {
                                        tempGameList.Add(p);
                                    }
                                }

                                // The list is built off the UI thread and handed over in one
                                // assignment, so bindings never see it half filled. When
                                // gameDetailList is null or empty, no assignment is queued and the
                                // previous list stays shown.
                                Helper.InvokeOnUIAsync(() =>
                                {
                                    MyReservedGames = tempGameList;
                                });
                            }
                            // tempGameList.Count is 0 when no details came back, while the
                            // displayed list may still hold earlier games.
                            LogHelper.LogInfo($"GetMyReservedGamesList finished, showing count is {tempGameList.Count}{stringBuilder}.");
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 预约
        /// </summary>
        /// <param name="gameId"></param>
        public void ReserveGame(long gameId, long anchorPid, int gameType, MGameBase game)
        {
            // Without a login, a login window is opened on the UI thread and the reservation is
            // not sent. The user must start it again after logging in.
            try
            {
                if (!FXService.Instance.bLogined)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    });
                    return;
                }

                // gameId is narrowed to int for the request; in the default unchecked context only
                // its low 32 bits are sent.
                GameReserveReq req = new GameReserveReq
                {
                    tId = FXService.Instance.UserId(true),
                    client = 4, // PC
                    gameId = (int)gameId,
                    anchorId = anchorPid,
                    gameType = gameType,
                    appId = 1,
                };
                TafReq tafReq = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "webGameDownloadui", "gameReserve"),
                    OnCallRsp = (TafRsp obj) =>
                    {
                        // result stays false on every early return or exception, so the finally
                        // block shows the failure dialog in those cases.
                        bool result = false;
                        try
                        {
                            if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                            {
                                LogHelper.LogError($"ReserveGame failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, obj.rspPack is null? {obj.rspPack == null}");
                                return;
                            }

                            GameReserveResp rsp = WupHelper.PacketToResp<GameReserveResp>(obj.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("ReserveGame failed, rsp is null.");
                                return;
                            }
                            if (rsp.response?.res != 0)
                            {
                                LogHelper.LogError($"ReserveGame failed, rsp.response.res: {rsp.response?.res}, rsp.response.msg: {rsp.response?.msg}.");
                                return;
                            }
                            result = true;
                            // AppState changes only from Reserve to Reserved, and listeners are
                            // notified only when it does. Other states are left as they are.
                            if (game.AppState == AppStateEnum.Reserve)
                            {
                                game.AppState = AppStateEnum.Reserved;
                                GameCenterService.Instance.NoticeGameState(game);
                            }
                            LogHelper.LogInfo($"ReserveGame finished, GameName: {game.ShowName}, PackageName: {game.PackageName}.");
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                        finally
                        {
                            // finally runs even after the early returns above, so each response
                            // shows exactly one dialog. Both dialogs block on ShowSync, so they
                            // are posted to the UI thread.
                            Helper.InvokeOnUIAsync(() =>
                            {
                                if (result)
                                {
                                    // The success dialog also sends the auto-download choice
                                    // through SetGameReleaseAutoDownload.
                                    ShowReserveSuccessfultMsgBox(game.ShowName, gameId);
                                }
                                else
                                {
                                    ShowReserveFailedMsgBox(game.ShowName);
                                }
                            });
                        }
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Cancelling needs a login and a confirmation. Only a confirmed and accepted cancel
        /// changes state and removes the game from the displayed list.
        /// </summary>
        public void CancelReserveGame(MGameBase game)
        {
            try
            {
                // Without a login, a login window is opened and the cancel is dropped.
                if (!FXService.Instance.bLogined)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    });
                    return;
                }

                if (string.IsNullOrWhiteSpace(game?.GameId))
                {
                    LogHelper.LogError("Cancel GameReserve failed, GameId is empty, the Game is " + game?.ShowName + "(" + game?.PackageName + ")");
                }
                if (!int.TryParse(game.GameId, out var gameId_))
                {
                    LogHelper.LogError("Cancel GameReserve failed, GameId is invalid(" + game.GameId + "), the Game is " + game?.ShowName + "(" + game?.PackageName + ")");
                }

                NewMsgBoxOption option = new NewMsgBoxOption
                {
                    Title = "提示",
                    State = NewMsgBoxOption.TitleState.normal,
                    Content = "确定取消预约" + game.ShowName + "吗？",
                    BtnTypeType = NewMsgBoxOption.BtnType.LeftCancel,
                    ConfirmBtnText = "确定",
                    CancelBtnText = "取消",
                };
                // ShowSync blocks until the dialog closes. The flag test below lets the request go
                // out only when the result carries the LeftConfirm bit, so any other close
                // returns.
                var value = NewMessageBoxService.ShowSync(option);
                if ((value & NewMsgBoxOption.BtnType.LeftConfirm) != NewMsgBoxOption.BtnType.LeftConfirm)
                {
                    return;
                }

                // gameId_ is the value TryParse produced above.
                GameCancelReserveReq req = new GameCancelReserveReq
                {
                    tId = FXService.Instance.UserId(true),
                    gameId = gameId_,
                    appId = 1
                };
                TafReq tafReq = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "webGameDownloadui", "gameCancelReserve"),
                    OnCallRsp = (TafRsp obj) =>
                    {
                        try
                        {
                            if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                            {
                                LogHelper.LogError($"CancelReserveGame failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, obj.rspPack is null? {obj.rspPack == null}");
                                return;
                            }

                            GameCancelReserveResp rsp = WupHelper.PacketToResp<GameCancelReserveResp>(obj.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("CancelReserveGame failed, rsp is null.");
                                return;
                            }
                            if (rsp.response?.res != 0)
                            {
                                LogHelper.LogError($"CancelReserveGame failed, rsp.response.res: {rsp.response?.res}, rsp.response.msg: {rsp.response?.msg}.");
                                return;
                            }
                            // AppState changes only from Reserved to Reserve; listeners are
                            // notified only when it does.
                            if (game.AppState == AppStateEnum.Reserved)
                            {
                                game.AppState = AppStateEnum.Reserve;
                                GameCenterService.Instance.NoticeGameState(game);
                            }
                            // Removal by PackageName runs on the UI thread, as in
                            // RemoveReservedGameFromList, after the server has accepted the
                            // cancel.
                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    MGameBase Game2Remove = null;
                                    foreach (MGameBase mGameBase in MyReservedGames)
                                    {
                                        if (mGameBase.PackageName == game.PackageName)
                                        {
                                            Game2Remove = mGameBase;
                                            break;
                                        }
                                    }
                                    if (Game2Remove != null)
                                    {
                                        MyReservedGames.Remove(Game2Remove);
                                    }

                                }
                                catch (Exception e)
                                {
                                    LogHelper.LogError(e.Message);
                                }
                            });

                            LogHelper.LogInfo($"CancelReserveGame finished, GameName: {game.ShowName}, PackageName: {game.PackageName}.");
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 设置游戏自动下载状态
        /// </summary>
        /// <param name="gameId"></param>
        /// <param name="auto"></param>
        private void SetGameReleaseAutoDownload(long gameId, int auto)
        {
            // This stores the user's auto-download choice on the server. auto is sent as the wifi
            // value, and ShowReserveSuccessfultMsgBox passes 1 or 0. The reply is only logged, and
            // isReserveWifi later reports it back to OnCheckMyReservedGamesRsp.
            try
            {
                GameReserveWifiDlReq req = new GameReserveWifiDlReq
                {
                    tId = FXService.Instance.UserId(true),
                    gameId = (int)gameId,
                    wifi = auto,
                    appId = 1,
                };
                TafReq tafReq = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "webGameDownloadui", "gameReserveWifiDl"),
                    OnCallRsp = (TafRsp obj) =>
                    {
                        try
                        {
                            if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                            {
                                LogHelper.LogError($"SetGameReleaseAutoDownload failed, obj.iSuccess:{obj.iSuccess}, obj.retCode:{obj.retCode}, obj.rspPack is null");
                                return;
                            }

                            GameReserveWifiDlResp rsp = WupHelper.PacketToResp<GameReserveWifiDlResp>(obj.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("SetGameReleaseAutoDownload failed, rsp is null.");
                                return;
                            }
                            // A null response body is logged as a failure, because null != 0 is
                            // true.
                            if (rsp.response?.res != 0)
                            {
                                LogHelper.LogError($"SetGameReleaseAutoDownload failed, rsp.response.res: {rsp.response?.res}, rsp.response.msg: {rsp.response?.msg}.");
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 显示预约成功弹窗
        /// </summary>
        /// <param name="gameName"></param>
        /// <param name="gameId"></param>
        private void ShowReserveSuccessfultMsgBox(string gameName, long gameId)
        {
            // This runs on the UI thread from ReserveGame's finally block. It reports the
            // impression, blocks on the dialog, reports which close path was used, and always
            // sends the checkbox result as the auto-download setting.
            try
            {
                var message = "你已成功预约“" + gameName + "”，游戏上线时将提醒你。";
                var option = new NewMsgBoxOption()
                {
                    Title = "预约成功",
                    State = NewMsgBoxOption.TitleState.success,
                    Content = message,
                    BtnTypeType = NewMsgBoxOption.BtnType.RightConfirm,
                    ConfirmBtnText = "我知道了",
                    CheckBoxText = "上线时自动下载",
                    IsCheck = true,
                };
                // The impression is reported before ShowSync, because ShowSync blocks until the
                // user closes the dialog.
                ReportHelper.Instance.ImpressionOrderPopup(gameId);
                var result = NewMessageBoxService.ShowSync(option);
                // checkValue stays 0 unless the result carries LeftConfirm or RightClose. In
                // either case it takes the checkbox bit. For example, LeftConfirm with
                // CheckboxSelectd gives a "know" report and 1.
                var checkValue = 0;
                if ((result & NewMsgBoxOption.BtnType.LeftConfirm) == NewMsgBoxOption.BtnType.LeftConfirm)
                {
                    checkValue = (result & NewMsgBoxOption.BtnType.CheckboxSelectd) == NewMsgBoxOption.BtnType.CheckboxSelectd ? 1 : 0;
                    ReportHelper.Instance.ClickOrderPopup(gameId, "know", checkValue);
                }
                // When both bits are present, this branch runs after the first, and its report is
                // sent as well.
                if ((result & NewMsgBoxOption.BtnType.RightClose) == NewMsgBoxOption.BtnType.RightClose)
                {
                    checkValue = (result & NewMsgBoxOption.BtnType.CheckboxSelectd) == NewMsgBoxOption.BtnType.CheckboxSelectd ? 1 : 0;
                    ReportHelper.Instance.ClickOrderPopup(gameId, "close", checkValue);
                }
                // The setting is sent on every path, so any other close result sends 0 and turns
                // auto-download off.
                SetGameReleaseAutoDownload(gameId, checkValue);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 显示预约失败弹窗
        /// </summary>
        /// <param name="gameName"></param>
        private void ShowReserveFailedMsgBox(string gameName)
        {
            // This shows a blocking failure notice with the game name. It has no further effect,
            // and any exception is only logged.
            try
            {
                var message = "预约“" + gameName + "”失败，请稍后再试。";
                NewMsgBoxOption msgBoxOption = new NewMsgBoxOption()
                {
                    Title = "预约失败",
                    State = NewMsgBoxOption.TitleState.failure,
                    Content = message,
                    BtnTypeType = NewMsgBoxOption.BtnType.LeftConfirm,
                    ConfirmBtnText = "我知道了",
                };
                NewMessageBoxService.ShowSync(msgBoxOption);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
