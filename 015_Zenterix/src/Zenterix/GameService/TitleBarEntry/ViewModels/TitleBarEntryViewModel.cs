/*
 * Drives the title-bar download button (visibility, tooltip, progress) and its tips popup for PC
 * games of the InstallDetect subtype. Two kinds of state are tracked: the list of active downloads
 * with one "current" entry named in the tooltip, and at most one game that has finished
 * downloading and waits for install. The waiting game is mirrored to disk through
 * TitleBarConfigHelper so the popup can reappear after a restart. Initialization needs both
 * SetTitleEntryView and InitRecentPCGame; whichever arrives second triggers DoInit. Download,
 * pause, install and delete events, along with a 1500 ms polling timer, post their work to the UI
 * thread, and the timer moves finished downloads into the waiting state.
 */
using Zenterix.GameService.GameService;
using Zenterix.GameService.GameService.Models;
using Zenterix.GameService.TitleBarEntry.Helpers;
using Zenterix.GameService.TitleBarEntry.Views;
using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;

namespace Zenterix.GameService.TitleBarEntry.ViewModels
{
    public class TitleBarEntryViewModel : ViewModelBase
    {
        /// <summary>
        /// Process-wide singleton; every caller shares one set of download state and one view.
        /// </summary>
        private static readonly Lazy<TitleBarEntryViewModel> Lazy
            = new Lazy<TitleBarEntryViewModel>(() => new TitleBarEntryViewModel());

        public static TitleBarEntryViewModel Instance => TitleBarEntryViewModel.Lazy.Value;


        private bool _bShowDownloadBtn = false;

        public bool bShowDownloadBtn
        {
            get { return this._bShowDownloadBtn; }
            set { SetProperty(ref _bShowDownloadBtn, value); }
        }

        private string _sDownloadBtnToolTips;
        public string sDownloadBtnToolTips
        {
            get { return this._sDownloadBtnToolTips; }
            set { SetProperty(ref _sDownloadBtnToolTips, value); }
        }

        private double _dDownloadProgress = 0;
        public double dDownloadProgress
        {
            get { return this._dDownloadProgress; }
            set { SetProperty(ref _dDownloadProgress, value); }
        }

        /// <summary>
        /// Plain field without change notification. UpdateTitleButtonUI and the popup handlers
        /// clear it, and the timer only reads it for logging.
        /// </summary>
        public bool bShowTipsPopup = false;
        /// <summary>
        /// Handlers compare this id against a game's id before hiding the popup, so a popup that
        /// belongs to another game stays open.
        /// </summary>
        public string sCurTipsPopupGameId = "";


        /// <summary>
        /// The single downloaded-but-not-installed game; null means none. The ExistWaitInstallGame
        /// checks depend on this null test.
        /// </summary>
        private GameDownloadInfo curWaitInstallGame = null;
        /// <summary>
        /// The entry whose name appears in the tooltip; either one of vDownloadingGame's entries or
        /// null.
        /// </summary>
        private GameDownloadInfo curDownloadingGame = null;

        /// <summary>
        /// All tracked downloads. Pause removes entries, and the timer tick removes any entry whose
        /// status is no longer Downloading.
        /// </summary>
        private List<GameDownloadInfo> vDownloadingGame = new List<GameDownloadInfo>();


        /// <summary>
        /// Guards the init flags and _vInitRecentPCGame inside AddDownloadGameForInit,
        /// InitRecentPCGame and SetTitleEntryView.
        /// </summary>
        private object objLock = new object();

        /// <summary>
        /// Set by the first InitRecentPCGame call; DoInit needs this flag and bHasInitUI both set.
        /// </summary>
        private bool bHasInitRecentPCGame = false;
        /// <summary>
        /// Games collected before DoInit runs; DoInit scans them once to rebuild the download and
        /// waiting state.
        /// </summary>
        private List<GameModelBase> _vInitRecentPCGame = new List<GameModelBase>();

        private TitleBarEntryView titleCtrl = null;

        /// <summary>
        /// bHasInitUI is set by the first SetTitleEntryView call. bHasInit is set when DoInit
        /// actually runs, and later pre-init additions are refused after that.
        /// </summary>
        private bool bHasInitUI = false;
        private bool bHasInit = false;




        /// <summary>
        /// Leaves curWaitInstallGame in place, so the button still shows the finished game. Setting
        /// bClickClose and saving keeps InitTitleBarUI from showing the popup again for this game
        /// at the next start.
        /// </summary>
        public void OnTipsPopupCloseBtnClick()
        {
            try
            {
                TitleBarConfigHelper.Instance.gameWaitInstall.bClickClose = true;
                TitleBarConfigHelper.Instance.SaveConfig();

                this.bShowTipsPopup = false;
                titleCtrl?.HideTipsPopup();


                // The click is reported only when a waiting game exists; the saved flag and popup
                // hiding happen regardless.
                if (ExistWaitInstallGame())
                {
                    GameModelBase curGame = curWaitInstallGame.game;

                    LogHelper.LogInfo($"[Title] 点击关闭按钮, id:{curGame.GameInfo.GameId}, name:{curGame.GameInfo.GameName}");


                    List<Tuple<string, string>> properties = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("gameid", curGame.GameInfo.GameId),
                        new Tuple<string, string>("button_name", "close"),
                        new Tuple<string, string>("type", "install_game")
                    };

                    WelriTo.ReportEventWithPropParam("click/reminder_bubble", "点击/提醒气泡", properties, "首页", "");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Installing ends the waiting state: the game is captured first, then the in-memory and
        /// persisted records are cleared before the install is started.
        /// </summary>
        public void OnTipsPopupInstallBtnClick()
        {
            try
            {
                GameModelBase curGame = null;
                if (ExistWaitInstallGame())
                {
                    curGame = curWaitInstallGame.game;
                }

                curWaitInstallGame = null;
                // An empty config object has an empty sGameId, which DoInit treats as "nothing
                // waiting" on the next start.
                TitleBarConfigHelper.Instance.gameWaitInstall = new TitleBarGameConfig();
                TitleBarConfigHelper.Instance.SaveConfig();

                // With no waiting game and no download, this hides the button and resets progress
                // to 0.
                UpdateTitleButtonUI();

                this.bShowTipsPopup = false;
                titleCtrl?.HideTipsPopup();



                if (curGame != null)
                {
                    curGame.ApplyGameSource(GameSourceEnum.None);
                    curGame.GetGame(true);

                    LogHelper.LogInfo($"[Title] 点击安装按钮, id:{curGame.GameInfo.GameId}, name:{curGame.GameInfo.GameName}");


                    List<Tuple<string, string>> properties = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("gameid", curGame.GameInfo.GameId),
                        new Tuple<string, string>("button_name", "install"),
                        new Tuple<string, string>("type", "install_game")
                    };

                    WelriTo.ReportEventWithPropParam("click/reminder_bubble", "点击/提醒气泡", properties, "首页", "");

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }




        /// <summary>
        /// Adds games to the pending list only until DoInit has run; it does not set
        /// bHasInitRecentPCGame, so it cannot start initialization. A null list throws inside the
        /// try block and is only logged.
        /// </summary>
        internal void AddDownloadGameForInit(List<GameModelBase> vGames)
        {
            try
            {
                lock (this.objLock)
                {
                    if (this.bHasInit)
                    {
                        return;
                    }

                    foreach (var curGame in vGames)
                    {
                        this._vInitRecentPCGame.Add(curGame);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Only the first call takes effect; a null list is allowed and just adds nothing. If the
        /// view is already set, this call completes the pair and starts DoInit.
        /// </summary>
        internal void InitRecentPCGame(List<GameModelBase> vGames)
        {
            lock (this.objLock)
            {
                if (this.bHasInitRecentPCGame)
                {
                    return;
                }

                if (vGames != null)
                {
                    foreach (var game in vGames)
                    {
                        this._vInitRecentPCGame.Add(game);
                    }
                }

                this.bHasInitRecentPCGame = true;

                if (this.bHasInitUI)
                {
                    this.DoInit();
                }
            }
        }

        /// <summary>
        /// Null views are ignored and only the first non-null view is kept. If the game list has
        /// already arrived, this call starts DoInit.
        /// </summary>
        public void SetTitleEntryView(TitleBarEntryView ctrl)
        {
            if (ctrl == null)
            {
                return;
            }

            lock (this.objLock)
            {
                if (this.bHasInitUI)
                {
                    return;
                }

                this.titleCtrl = ctrl;
                this.bHasInitUI = true;

                if (this.bHasInitRecentPCGame)
                {
                    this.DoInit();
                }
            }
        }


        /// <summary>
        /// Clears only the in-memory waiting game; the persisted config and the button UI are left
        /// as they are.
        /// </summary>
        public void ResetWaitInstallGame()
        {
            //弹窗点击下载按钮时，做下载成功重置，使消息数量显示效果正确
            curWaitInstallGame = null;
        }

        /// <summary>
        /// Chooses the tooltip by priority: an active download wins over a waiting game, and with
        /// neither, the button is hidden. Example: with two entries in vDownloadingGame the tooltip
        /// uses the current entry's name with the "等正在下载" suffix. This method never sets
        /// bShowDownloadBtn to true; callers do that.
        /// </summary>
        public void UpdateTitleButtonUI()
        {
            try
            {
                if (ExistDownloadingGame())
                {
                    if (vDownloadingGame.Count > 1)
                    {
                        sDownloadBtnToolTips = "[" + curDownloadingGame.game.GameInfo.GameName + "]等正在下载";
                    }
                    else
                    {
                        sDownloadBtnToolTips = "[" + curDownloadingGame.game.GameInfo.GameName + "]正在下载";
                    }

                    return;
                }

                if (ExistWaitInstallGame())
                {
                    sDownloadBtnToolTips = "[" + curWaitInstallGame.game.GameInfo.GameName + "]下载完成";
                    return;
                }

                // Only reached with no download and no waiting game, so the progress reset cannot
                // hide a finished game's 100%.
                bShowDownloadBtn = false;
                bShowTipsPopup = false;
                sDownloadBtnToolTips = null;
                dDownloadProgress = 0;

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }



        //下载
        internal void OnDownloadPCGameEvent(GameModelBase game, bool bAutoInstall, bool bIsAutoResume = false)
        {
            // Only PcGameModel instances of subtype InstallDetect are tracked; any other game, or
            // null, is ignored before anything is posted to the UI thread.
            if (game == null)
            {
                return;
            }

            PcGameModel pcGame = game as PcGameModel;
            if (pcGame == null)
            {
                return;
            }

            if (pcGame.PcGameSubType != PcGameTypeEnum.InstallDetect)
            {
                return;
            }


            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Auto-resumed downloads that arrive before DoInit go into the pending list so
                    // DoInit can classify them. Non-resume events are handled at once even before
                    // init, which is why titleCtrl is null-checked below.
                    if (!this.bHasInit && bIsAutoResume)
                    {
                        this._vInitRecentPCGame.Add(pcGame);
                        return;
                    }


                    // A repeat event for a tracked game can only switch bAutoInstall on; it never
                    // switches it back off and adds no duplicate entry.
                    GameDownloadInfo gameInfo = this.GetDownloadingGameById(pcGame.GameInfo.GameId);
                    if (gameInfo != null)
                    {
                        if (bAutoInstall)
                        {
                            gameInfo.bAutoInstall = true;
                        }


                        return;
                    }


                    GameDownloadInfo gdGame = new GameDownloadInfo();
                    gdGame.game = pcGame;
                    gdGame.bAutoInstall = bAutoInstall;

                    // The newest download becomes the one named in the tooltip.
                    this.curDownloadingGame = gdGame;
                    this.vDownloadingGame.Add(gdGame);


                    this.bShowDownloadBtn = true;
                    // Auto-resumed downloads show no start popup.
                    if (!bIsAutoResume)
                    {
                        string sTitle = "[" + curDownloadingGame.game.GameInfo.GameName + "]开始下载";
                        this.titleCtrl?.ShowTipsPopup(sTitle, false, false, 2000, pcGame.GameInfo.GameId);
                    }


                    this.UpdateTitleButtonUI();

                    // Restarts the timer, which resets its interval count from this moment.
                    this.StartDownloadProgressTimer();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
                finally
                {
                    LogHelper.LogInfo($"[Title] 收到下载游戏消息, id:{pcGame.GameInfo.GameId}, name:{pcGame.GameInfo.GameName}, bHasInit:{this.bHasInit}, bIsAutoResume:{bIsAutoResume}");
                }
            });
        }

        //暂停
        internal void OnPausePCGameEvent(GameModelBase game)
        {
            // Same filter as the download event. A pause removes the game from tracking, and the
            // timer stops at its next tick once the list is empty.
            if (game == null)
            {
                return;
            }

            PcGameModel pcGame = game as PcGameModel;
            if (pcGame == null)
            {
                return;
            }

            if (pcGame.PcGameSubType != PcGameTypeEnum.InstallDetect)
            {
                return;
            }


            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    GameDownloadInfo gameInfo = this.GetDownloadingGameById(pcGame.GameInfo.GameId);
                    if (gameInfo != null)
                    {
                        if (this.ExistDownloadingGame())
                        {
                            // If the paused game was current, it is cleared, and its popup is
                            // hidden when the popup belongs to it.
                            if (this.curDownloadingGame.game.GameInfo.GameId == pcGame.GameInfo.GameId)
                            {
                                if (this.sCurTipsPopupGameId == pcGame.GameInfo.GameId)
                                {
                                    this.bShowTipsPopup = false;
                                    this.titleCtrl?.HideTipsPopup();
                                }

                                this.curDownloadingGame = null;
                            }
                        }

                        this.DeleteDownloadingGameById(pcGame.GameInfo.GameId);
                        // When the current entry was cleared, the last remaining entry (the most
                        // recently added) takes its place.
                        if (!this.ExistDownloadingGame())
                        {
                            if (this.vDownloadingGame.Count > 0)
                            {
                                this.curDownloadingGame = this.vDownloadingGame.Last();
                            }
                        }


                        LogHelper.LogInfo($"[Title] 收到游戏暂停消息, id:{pcGame.GameInfo.GameId}, name:{pcGame.GameInfo.GameName}");
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }

            });
        }

        //安装
        internal void OnInstallPCGameEvent(GameModelBase game)
        {
            if (game == null)
            {
                return;
            }

            PcGameModel pcGame = game as PcGameModel;
            if (pcGame == null)
            {
                return;
            }

            if (pcGame.PcGameSubType != PcGameTypeEnum.InstallDetect)
            {
                return;
            }

            // Early exit off the UI thread; the check is repeated inside the delegate because the
            // waiting game may change before the delegate runs.
            if (this.ExistWaitInstallGame() == false)
            {
                return;
            }


            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                bool bIgnore = false;
                try
                {
                    if (!this.ExistWaitInstallGame())
                    {
                        return;
                    }

                    // Only an install of the waiting game itself ends the waiting state; installs
                    // of other games leave it alone.
                    if (this.curWaitInstallGame.game.GameInfo.GameId != pcGame.GameInfo.GameId)
                    {
                        return;
                    }

                    // Logged as bNeedHandle: true only when the event matched the waiting game.
                    bIgnore = true;

                    this.curWaitInstallGame = null;
                    // Saving only when an id is stored avoids rewriting a file that already holds
                    // an empty record.
                    if (!string.IsNullOrEmpty(TitleBarConfigHelper.Instance.gameWaitInstall.sGameId))
                    {
                        TitleBarConfigHelper.Instance.gameWaitInstall = new TitleBarGameConfig();
                        TitleBarConfigHelper.Instance.SaveConfig();
                    }


                    if (this.sCurTipsPopupGameId == pcGame.GameInfo.GameId)
                    {
                        this.bShowTipsPopup = false;
                        this.titleCtrl?.HideTipsPopup();
                    }


                    // Hides the button unless a download is still active.
                    this.UpdateTitleButtonUI();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
                finally
                {
                    LogHelper.LogInfo($"[Title] 收到安装游戏消息, id:{pcGame.GameInfo.GameId}, name:{pcGame.GameInfo.GameName}, bNeedHandle:{bIgnore}");
                }
            });
        }

        //删除
        internal void OnDeleteDownloadedPCGameEvent(GameModelBase game)
        {
            // Deleting the downloaded files of the waiting game clears the waiting state by the
            // same steps as an install.
            if (game == null)
            {
                return;
            }

            PcGameModel pcGame = game as PcGameModel;
            if (pcGame == null)
            {
                return;
            }

            if (pcGame.PcGameSubType != PcGameTypeEnum.InstallDetect)
            {
                return;
            }
            if (this.ExistWaitInstallGame() == false)
            {
                return;
            }


            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                bool bIgnore = false;
                try
                {
                    if (!this.ExistWaitInstallGame())
                    {
                        return;
                    }

                    // Deleting any other game does nothing here.
                    if (this.curWaitInstallGame.game.GameInfo.GameId != pcGame.GameInfo.GameId)
                    {
                        return;
                    }

                    bIgnore = true;

                    this.curWaitInstallGame = null;
                    if (!string.IsNullOrEmpty(TitleBarConfigHelper.Instance.gameWaitInstall.sGameId))
                    {
                        TitleBarConfigHelper.Instance.gameWaitInstall = new TitleBarGameConfig();
                        TitleBarConfigHelper.Instance.SaveConfig();
                    }


                    if (this.sCurTipsPopupGameId == pcGame.GameInfo.GameId)
                    {
                        this.bShowTipsPopup = false;
                        this.titleCtrl?.HideTipsPopup();
                    }


                    this.UpdateTitleButtonUI();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
                finally
                {
                    LogHelper.LogInfo($"[Title] 收到删除已下载游戏消息, id:{pcGame.GameInfo.GameId}, name:{pcGame.GameInfo.GameName}, bNeedHandle:{bIgnore}");
                }
            });
        }




        //登录状态发生变化，仅更新弹窗位置
        internal void OnLoginStateChange()
        {
            // Acts only while a popup is shown. The 300 ms delay runs inside the async lambda
            // before the view repositions the popup.
            BelvaTra.UI.Helper.InvokeOnUIAsync(async () =>
            {
                try
                {
                    if (!this.bShowTipsPopup)
                    {
                        return;
                    }

                    await Task.Delay(300);

                    this.titleCtrl?.CheckUpdatePopupLocation();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }


        private bool ExistDownloadingGame()
        {
            return (this.curDownloadingGame != null);
        }

        private bool ExistWaitInstallGame()
        {
            return (this.curWaitInstallGame != null);
        }




        /// <summary>
        /// Runs on the UI thread; the bHasInit check makes it run once even if both init paths
        /// queue it.
        /// </summary>
        private void DoInit()
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (this.bHasInit)
                    {
                        return;
                    }

                    this.bHasInit = true;


                    TitleBarGameConfig titleCfg = TitleBarConfigHelper.Instance.gameWaitInstall;
                    // A pending game becomes the waiting game only if its id matches the persisted
                    // id and its status is Downloaded; if several match, the last one wins.
                    // Downloading games are added once each, and the last one added becomes
                    // current.
                    foreach (var curGame in this._vInitRecentPCGame)
                    {
                        if ((string.IsNullOrEmpty(titleCfg.sGameId) == false) &&
                            (curGame.GameInfo.GameId == titleCfg.sGameId) &&
                            (curGame.GameStatus == GameStatusEnum.Downloaded))
                        {
                            GameDownloadInfo gameInfo = new GameDownloadInfo();
                            gameInfo.game = curGame;
                            this.curWaitInstallGame = gameInfo;
                        }

                        if (curGame.GameStatus == GameStatusEnum.Downloading &&
                            IsContainDownloadingGame(curGame.GameInfo.GameId) == false)
                        {
                            GameDownloadInfo gameInfo = new GameDownloadInfo();
                            gameInfo.game = curGame;

                            this.curDownloadingGame = gameInfo;
                            this.vDownloadingGame.Add(gameInfo);
                        }
                    }



                    // Brings memory and disk into agreement: a waiting game is kept only while the
                    // config holds an id, and a stored id without a matching downloaded game is
                    // cleared and saved.
                    if (this.ExistWaitInstallGame())
                    {
                        if (string.IsNullOrEmpty(titleCfg.sGameId))
                        {
                            this.curWaitInstallGame = null;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(titleCfg.sGameId))
                        {
                            TitleBarConfigHelper.Instance.gameWaitInstall = new TitleBarGameConfig();
                            TitleBarConfigHelper.Instance.SaveConfig();
                        }
                    }



                    // Runs after the state is reconciled, so the UI reflects the final waiting and
                    // downloading entries.
                    this.InitTitleBarUI();


                    string sWaitId = "", sWaitName = "", sDownloadingId = "", sDownloadingName = "";
                    if (this.ExistWaitInstallGame())
                    {
                        sWaitId = curWaitInstallGame.game.GameInfo.GameId;
                        sWaitName = curWaitInstallGame.game.GameInfo.GameName;
                    }

                    if (this.ExistDownloadingGame())
                    {
                        sDownloadingId = curDownloadingGame.game.GameInfo.GameId;
                        sDownloadingName = curDownloadingGame.game.GameInfo.GameName;
                    }

                    var config = TitleBarConfigHelper.Instance.gameWaitInstall;
                    string sCfgDesc = $"config id:{config.sGameId}, config type:{config.iGameType}, config bClickClose:{config.bClickClose}";


                    LogHelper.LogInfo($"[Title] 开始初始化, 待安装id:{sWaitId}, name:{sWaitName}, 待下载id:{sDownloadingId}, name:{sDownloadingName}, {sCfgDesc}");
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// Shows nothing when there is neither a download nor a waiting game. titleCtrl is used
        /// without a null check here because DoInit only runs after SetTitleEntryView stored a
        /// non-null view.
        /// </summary>
        private void InitTitleBarUI()
        {
            try
            {
                if (!this.ExistDownloadingGame() && !this.ExistWaitInstallGame())
                {
                    return;
                }

                this.bShowDownloadBtn = true;

                if (this.ExistWaitInstallGame())
                {
                    string sTitle = "[" + curWaitInstallGame.game.GameInfo.GameName + "]下载完成";

                    // The waiting game shows a full bar, and its popup appears unless the user
                    // closed it before the restart.
                    this.dDownloadProgress = 100;
                    if (!TitleBarConfigHelper.Instance.gameWaitInstall.bClickClose)
                    {
                        this.titleCtrl.ShowTipsPopup(sTitle, true, true, 0, this.curWaitInstallGame.game.GameInfo.GameId);
                    }
                }

                if (this.ExistDownloadingGame())
                {
                    // An active download overrides the 100 with the real aggregate progress and
                    // starts polling.
                    this.UpdateDownloadProgress();
                    this.StartDownloadProgressTimer();
                }


                this.UpdateTitleButtonUI();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }


        /// <summary>
        /// Progress is total downloaded bytes over total bytes across all tracked downloads.
        /// Example: 300 of 1000 plus 200 of 1000 gives 500*100/2000 = 25. The division is on Int64,
        /// so 1 of 3 yields 33, not 33.3. With no downloads or a zero total, the bar shows 100.
        /// </summary>
        private void UpdateDownloadProgress()
        {
            try
            {
                Int64 iTotalSize = 0;
                Int64 iDownloadedSize = 0;
                foreach (var curDownloading in this.vDownloadingGame)
                {
                    iTotalSize += curDownloading.game.TotalSize;
                    iDownloadedSize += curDownloading.game.DownloadedSize;
                }

                if (iTotalSize <= 0)
                {
                    this.dDownloadProgress = 100;
                    return;
                }


                this.dDownloadProgress = iDownloadedSize * 100 / iTotalSize;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }



        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler posts its
        /// work to the UI thread. It is created once and reused, and it repeats every 1500 ms until
        /// stopped.
        /// </summary>
        private Timer progressTimer;
        private void StartDownloadProgressTimer()
        {
            try
            {
                // Stopping before starting restarts the interval instead of leaving the old
                // schedule running.
                this.StopDownloadProgressTimer();

                if (progressTimer == null)
                {
                    progressTimer = new Timer();
                    progressTimer.Interval = 1500;
                    progressTimer.Elapsed += new ElapsedEventHandler(ProgressTimer_Elapsed);
                }

                progressTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void StopDownloadProgressTimer()
        {
            try
            {
                if (progressTimer == null)
                {
                    return;
                }

                if (progressTimer.Enabled)
                {
                    progressTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Each tick walks the list backwards so RemoveAt does not skip entries. Any game no longer
        /// Downloading is dropped. A Downloaded game without auto-install becomes the waiting game,
        /// is persisted with bClickClose false, and gets a popup. Auto-install games are only
        /// dropped. If several finish in one tick, the lowest index is processed last and ends up
        /// as the waiting game.
        /// </summary>
        private void ProgressTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (this.vDownloadingGame.Count > 0)
                    {
                        for (int i = this.vDownloadingGame.Count - 1; i >= 0; i--)
                        {
                            GameDownloadInfo curDLInfo = this.vDownloadingGame[i];
                            GameModelBase curGame = curDLInfo.game;

                            //完成
                            bool bFinish = false;
                            bool bIgnore = false;

                            GameStatusEnum gameStatusEnum = curGame.GameStatus;
                            if (gameStatusEnum!= GameStatusEnum.Downloading)
                            {
                                bIgnore = true;

                                if (gameStatusEnum == GameStatusEnum.Downloaded)
                                {
                                    if (!curDLInfo.bAutoInstall)
                                    {
                                        bFinish = true;
                                    
                                        this.curWaitInstallGame = curDLInfo;
                                        // Persisting at this point lets DoInit restore the waiting
                                        // game and its popup after a restart.
                                        TitleBarConfigHelper.Instance.gameWaitInstall = new TitleBarGameConfig() { 
                                            sGameId = curWaitInstallGame.game.GameInfo.GameId, 
                                            sGameName = curWaitInstallGame.game.GameInfo.GameName, 
                                            iGameType = (int)curWaitInstallGame.game.GameType, 
                                            bClickClose = false 
                                        };

                                        TitleBarConfigHelper.Instance.SaveConfig();

                                    }
                                }

                                this.vDownloadingGame.RemoveAt(i);
                            }


                            if (bFinish || bIgnore)
                            {
                                // Removing the current entry also hides its popup, if the popup
                                // belongs to that game.
                                if (this.ExistDownloadingGame() && this.curDownloadingGame.game.GameInfo.GameId == curGame.GameInfo.GameId)
                                {
                                    this.curDownloadingGame = null;
                                    if (this.sCurTipsPopupGameId == curGame.GameInfo.GameId)
                                    {
                                        this.bShowTipsPopup = false;
                                        this.titleCtrl?.HideTipsPopup();
                                    }
                                }
                            }



                            if (bFinish)
                            {
                                // curWaitInstallGame was set to this entry a few lines above, so
                                // the title names the game that just finished.
                                string sTitle = "[" + curWaitInstallGame.game.GameInfo.GameName + "]下载完成";
                                this.titleCtrl?.ShowTipsPopup(sTitle, true, true, 0, this.curWaitInstallGame.game.GameInfo.GameId);
                            }
                        }

                        // After the loop, the last remaining entry becomes current if the old one
                        // was removed.
                        if (this.vDownloadingGame.Count > 0)
                        {
                            if (!this.ExistDownloadingGame())
                            {
                                this.curDownloadingGame = this.vDownloadingGame.Last();
                            }
                        }
                    }

                    this.UpdateDownloadProgress();
                    this.UpdateTitleButtonUI();

                    // The timer stops once nothing is downloading; a later download event starts
                    // it again.
                    if (this.vDownloadingGame.Count == 0)
                    {
                        this.StopDownloadProgressTimer();
                    }


                    if (bShowTipsPopup && this.ExistWaitInstallGame())
                    {
                        LogHelper.LogInfo($"[Title] 游戏下载完成,显示弹窗, id:{this.curWaitInstallGame.game.GameInfo.GameId}, name:{this.curWaitInstallGame.game.GameInfo.GameName}");
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }


        /// <summary>
        /// An empty id counts as already present, so DoInit never adds a game without an id.
        /// </summary>
        private bool IsContainDownloadingGame(string sGameId)
        {
            try
            {
                if (string.IsNullOrEmpty(sGameId))
                {
                    return true;
                }

                foreach (var game in this.vDownloadingGame)
                {
                    if (game.game.GameInfo.GameId == sGameId)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Returns the first entry with the id, or null for an empty id or no match.
        /// </summary>
        private GameDownloadInfo GetDownloadingGameById(string sGameId)
        {
            try
            {
                if (string.IsNullOrEmpty(sGameId))
                {
                    return null;
                }

                foreach (var game in this.vDownloadingGame)
                {
                    if (game.game.GameInfo.GameId == sGameId)
                    {
                        return game;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Walks backwards and breaks after the first hit, so only the last-positioned entry with
        /// the id is removed.
        /// </summary>
        private void DeleteDownloadingGameById(string sGameId)
        {
            try
            {
                if (this.vDownloadingGame.Count == 0)
                {
                    return;
                }

                for (int i = this.vDownloadingGame.Count - 1; i >= 0; i--)
                {
                    if (this.vDownloadingGame[i].game.GameInfo.GameId == sGameId)
                    {
                        this.vDownloadingGame.RemoveAt(i);

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
