/*
 * Hosts an external game player process inside a WPF window that follows a host view, and runs the
 * live-broadcast side of a cloud game session. StartPlayer launches the player executable with a
 * serialized argument struct and a freshly named pipe. Packets come back through _onPipeMessage
 * into _processPipePacket, and commands go out through SendProcessMessage. Input hooks, mouse
 * forwarding and gamepad monitoring are set up when the game view model's control state becomes
 * Control and torn down when it becomes NoControl. Server traffic goes through GamePlayViewModel,
 * found through the query function given to the constructor. BeginLive and EndLive drive chains of
 * asynchronous requests, signal registrations and two timers, while chat and system messages are
 * queued under locks and moved in small batches into vPublicMsg on the UI thread.
 */
extern alias jiaoyou;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Timers;
using CloudGame;
using ZENTERIX;
using Zenterix.CloudGame;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Remote;
using Zenterix.CloudGame.Shared.IPC;
using Zenterix.CloudGame.Shared.IPC.Protocol;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel;
using Zenterix.CloudGame.ViewModel.Model;
using Zenterix.CloudGame.Module.Game;
using Zenterix.CloudGame.Module.Game.Control;
using Zenterix.CloudGame.Module.Live;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using Wup;
using Wup.Jce;
using Timer = System.Timers.Timer;
using ProtocolPacket = Zenterix.CloudGame.Shared.IPC.ProtocolPacket;
// The game process (036) reads the argument in CP.IPC's layout.
using GameProcessArgs = CP.IPC.GameProcessArgs;
// liveui's beginLive sends and answers 159's live structs.
using BeginLiveReq = jiaoyou::ZENTERIX.BeginLiveReq;
using BeginLiveRsp = jiaoyou::ZENTERIX.BeginLiveRsp;
using ChangeLiveInfoReq = jiaoyou::ZENTERIX.ChangeLiveInfoReq;
using ChangeLiveInfoRsp = jiaoyou::ZENTERIX.ChangeLiveInfoRsp;
using AttendeeCountNotice = jiaoyou::ZENTERIX.AttendeeCountNotice;


namespace Zenterix.CloudGame.Module.GamePlayer
{
    /// <summary>
    /// Implements IComponent so other modules can find it by type name, and serves as DataContext
    /// for the game, tool and summary windows, so its public properties are the binding surface
    /// those windows read.
    /// </summary>
    internal class GamePlayerProxy : ViewModelBase, IComponent
    {
        /// <summary>
        /// Only TypeGaming shows the tool window and makes it track game window moves; TypeGame and
        /// TypeGaming both let the game window reappear when the host view becomes visible and let
        /// _setToolWndPos lay the tool window over it.
        /// </summary>
        public enum RunType
        {
            TypeNone = 0,
            TypeGame,
            TypeGaming,
            TypeAudience,
        }

        /// <summary>
        /// ChangeRate maps Low, Medium and High to 4,000,000, 8,000,000 and 10,000,000 for the
        /// encoder request, and the live stream requests use 4000, 8000 and 10000 for the same
        /// levels; RateUnknown falls to 10,000,000 in ChangeRate and to 4000 in the live requests.
        /// </summary>
        public enum RateLevel
        {
            RateUnknown = -1,
            RateLow,
            RateMedium,
            RateHigh
        }

        /// <summary>
        /// The ResType setter sends the numeric value to the player process as an int, so these
        /// values have to match what the player reads.
        /// </summary>
        public enum ResolutionType
        {
            YCMEDIA_VIDEORATIOMODE_FULL = 0,            /**< 全屏 */
            YCMEDIA_VIDEORATIOMODE_ASPECT_FILL = 1,     /**< 显示区域填满 */
            YCMEDIA_VIDEORATIOMODE_ASPECT_FIT = 2      /**< 自适应 */
        }

        /// <summary>
        /// Builds both windows and wires the long-lived subscriptions; the function passed in is
        /// the fallback _queryInterface uses to find GamePlayViewModel and GameViewModel.
        /// </summary>
        internal GamePlayerProxy(FnQueryInterface fn)
        {

            _pFnQueryInterface = fn;
            // The handler is kept in a delegate property that is later handed to
            // InputWrapper_SetSendMouseInfoCallback; holding it on this object keeps the delegate
            // referenced while native code can call it.
            SendMouseInfoEvent += _onSendMouseInfo;

            _gamePlayerWnd = new GamePlayerWnd
            {
                DataContext = this
            };
            _gamePlayerWnd.LocationChanged += _onGamePlayerWndLocationChanged;
            _gamePlayerWnd.SizeChanged += _onGamePlayerWndSizeChanged;
            _gamePlayerWnd.IsVisibleChanged += _onGamePlayerWndVisibleChanged;
            // EnsureHandle creates the native window without showing it, so StartPlayer can pass
            // its handle as the player's host before the game window has ever been visible.
            _ = new WindowInteropHelper(_gamePlayerWnd).EnsureHandle();

            // Owned by the game window so it stays above it; _setToolWndPos later gives it the
            // game window's exact bounds.
            _toolWnd = new ToolWnd
            {
                DataContext = this,
                Owner = _gamePlayerWnd
            };
            // The tool window's handle is needed by InputWrapper_InitHook in
            // _gameCtrlStateChanged, and the window serves as owner for toasts, dialogs and the
            // live windows.
            _ = new WindowInteropHelper(_toolWnd).EnsureHandle();

            // Only ExitRoomNotice and EnterRoomNotice reach the handler, as listed by
            // MsgBusImpl.AllRegisters.
            _msgBus.InvokeBusRecv = _onMsgBusRecv;
            _msgBus.RegiserMsg();

            InputWrapper.InputWrapper_Init(true);

            // The uninit call is kept on the UI thread, the thread on which the constructor called
            // InputWrapper_Init, so the exit handler marshals it there when raised elsewhere.
            FXService.Instance.ActAppExit += () =>
            {
                if (Helper.CheckMainAccess())
                {
                    InputWrapper.InputWrapper_UnInit();
                }
                else
                {
                    Helper.InvokeOnUI(() =>
                    {
                        InputWrapper.InputWrapper_UnInit();
                    });
                }
            };

            // Fire-and-forget: until this request returns, the game-id map is null and
            // _iDefaultGameId is 0, and _beginLiveREQ falls back to the default id in that case.
            _getCloudGameMappingInfoREQ();

            // The chat timer's Elapsed handler is attached from a task on TaskService.Current; the
            // timer itself is only started by _onBeginLiveSuccess.
            _ = Task.Factory.StartNew(() =>
            {
                _msgChatTimer.Elapsed += _onMsgChatElapsed;
            }, default, default, TaskService.Current);

            // Responses to ChangeRate's encoder request arrive through this delegate; it is
            // publicly settable, so replacing it bypasses the rate bookkeeping in
            // _onChangeAvCodeRes.
            OnChangeAvCodeRes += _onChangeAvCodeRes;
        }

        /// <summary>
        /// Forwards to GamePlayViewModel; rspAct receives the raw response bytes, which callers
        /// decode with WupHelper.ByteToResp. A missing view model makes _getPlayViewModel return
        /// null and this call throw.
        /// </summary>
        internal void SendProtocolPack(ProtocolId reqProtocolId, ProtocolId rspProtocolId,
            JceStruct pack, Action<byte[]> rspAct)
        {
            _getPlayViewModel().SendProtocolPack(reqProtocolId, rspProtocolId, pack, rspAct);
        }

        /// <summary>
        /// Send-only variant with no response callback, used for gamepad events.
        /// </summary>
        internal void SendProtocolPack(ProtocolId protocolId, byte[] protocolBytes)
        {
            _getPlayViewModel().SendProtocolPack(protocolId, protocolBytes);
        }

        /// <summary>
        /// Does nothing while the timer exists. The parsing thread is created once and never
        /// replaced, so a stop followed by a start reuses the same thread and queue.
        /// </summary>
        internal void StartTsInfoTimer()
        {
            if (_tsInfoTimer != null)
            {
                return;
            }

            // System.Timers.Timer raises Elapsed on a thread-pool thread every 500 ms, so
            // _onTSInfoTimerElapsed must not touch UI objects.
            _tsInfoTimer = new Timer
            {
                Interval = 500
            };
            _tsInfoTimer.Elapsed += _onTSInfoTimerElapsed;
            _tsInfoTimer.Start();

            if (_tsThread != null)
            {
                return;
            }

            // A background thread does not keep the process alive; between strings it blocks in
            // TryTake with an infinite timeout.
            _tsThread = new Thread(_onTSStringThreadHandler)
            {
                IsBackground = true
            };
            _tsThread.Start();
        }

        /// <summary>
        /// Stops only the sending side; the parsing thread keeps waiting for strings from the pipe.
        /// </summary>
        internal void StopTSInfoTimer()
        {
            if (_tsInfoTimer == null)
            {
                return;
            }
            _tsInfoTimer.Elapsed -= _onTSInfoTimerElapsed;
            _tsInfoTimer.Stop();
            _tsInfoTimer.Dispose();
            _tsInfoTimer = null;
        }

        /// <summary>
        /// Sends a new encoder configuration to the server; Rate itself changes only when the
        /// response reaches _onChangeAvCodeRes. Example: RateLow sends 4,000,000, and a successful
        /// response echoing 4,000,000 sets Rate to RateLow.
        /// </summary>
        internal void ChangeRate(RateLevel l)
        {
            int iBitrate = 10000000;
            switch (l)
            {
                case RateLevel.RateLow:
                    iBitrate = 4000000;
                    break;
                case RateLevel.RateMedium:
                    iBitrate = 8000000;
                    break;
                case RateLevel.RateHigh:
                    iBitrate = 10000000;
                    break;
                default:
                    break;
            }
            _getPlayViewModel().SendProtocolPack(ProtocolId.EncodeParam, ProtocolId.EncodeParamResponse,
                StreamEncodeHelper.CreateAVCodec(false, iBitrate, 2), OnChangeAvCodeRes);
        }

        /// <summary>
        /// Compares the local user id with the room owner held by RoomService; the result drives
        /// labels, dialog texts, start reports and the initial control state.
        /// </summary>
        internal bool IsLocalRoomOwner()
        {
            return RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid);
        }

        /// <summary>
        /// Unlike OnFullScreenClick, this neither moves the window to the origin, makes it topmost
        /// nor updates the input wrapper's window position.
        /// </summary>
        internal void SwitchFullScreen()
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    // Re-enters itself on the UI thread and returns; most methods that touch
                    // windows use this marshal-and-return pattern.
                    Helper.InvokeOnUIAsync(SwitchFullScreen);
                    return;
                }
                if (_gamePlayerWnd == null){ return; }

                _gamePlayerWnd.Owner = null;
                _gamePlayerWnd.WindowState = WindowState.Maximized;
                IsFullScreen = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Makes element the view the game window overlays: its size, visibility and window
        /// location drive _setGameWndPos from then on.
        /// </summary>
        internal void AttachView(FrameworkElement element)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() =>
                     {
                         AttachView(element);
                     });
                    return;
                }
                if (element == null)
                {
                    return;
                }
                _attachView = element;
                Window wnd = Window.GetWindow(_attachView);
                // Handlers are attached before the visibility check, so a view attached while
                // hidden is still tracked and can show and place the game window later.
                _attachView.SizeChanged += _onAttachViewSizeChanged;
                _attachView.IsVisibleChanged += _onAttcahViewVisibleChanged;
                wnd.LocationChanged += _onAttachViewLocationChanged;
                if (_attachView.Visibility != Visibility.Visible)
                {
                    return;
                }
                if (_gamePlayerWnd == null)
                {
                    return;
                }
                
                _setGameWndPos();
                // Owning the game window to the host window keeps it above the host.
                _gamePlayerWnd.Owner = wnd;
                RoomOwner = IsLocalRoomOwner();
                // The exit label differs between the room owner and other players, matching the
                // two texts in OnExitClick's dialog.
                ExitContent = RoomOwner ? "结束游戏" : "不玩了";

            }
            catch (Exception ex)
            {

                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Reverses AttachView's subscriptions, finding the host window again through GetWindow,
        /// then releases ownership and hides the game window.
        /// </summary>
        internal void DetachView()
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(DetachView);
                    return;
                }
                if(_attachView == null)
                {
                    return;
                }
                _attachView.SizeChanged -= _onAttachViewSizeChanged;
                _attachView.IsVisibleChanged -= _onAttcahViewVisibleChanged;
                Window wnd = Window.GetWindow(_attachView);
                wnd.LocationChanged -= _onAttachViewLocationChanged;
                _attachView = null;
                _gamePlayerWnd.Owner = null;
                _gamePlayerWnd.Hide();
            }
            catch (Exception ex)
            {

                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Starts a new player process connected through a newly named pipe. Off the UI thread it
        /// queues itself and returns true at once, so the return value then says nothing about
        /// whether the process started.
        /// </summary>
        internal bool StartPlayer(long uid,
            long session,
            string sStreamName, int appId, int mouse, int resType, int login, string gameType, string gameId)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        StartPlayer(uid, session, sStreamName, appId, mouse, resType, login, gameType, gameId);
                    });
                    return true;
                }
                // Each upper bound of GetInt32 is exclusive, giving names such as
                // 4821.503912.77410 made of 4-, 6- and 5-digit parts.
                string pipeName = string.Concat(RandomNumberGenerator.GetInt32(1000, 9999), ".", RandomNumberGenerator.GetInt32(100000, 999999), ".", RandomNumberGenerator.GetInt32(10000, 99999));
                // The previous endpoint is not closed here; it stays open until the new process
                // reports audio data and _onAudioDataChanged calls _closeOldPipe.
                _oldEndPoint = _currentEndPoint;
                _currentEndPoint = new EndPoint(pipeName, false);
                _currentEndPoint.ConnectedEvent += _onPipeConnected;
                _currentEndPoint.ReadDataEvent += _onPipeMessage;
                _currentEndPoint.CloseEvent += _onPipeClosed;
                _currentEndPoint.Start();

                // Re-armed on every start so the first audio data from this process sends the
                // start-up reports once.
                _needReportStartUp = true;


                // The window's current size in WPF units is the player's initial size; later
                // changes reach the player as ePID_WindowSizeChanged from the size handler.
                GameProcessArgs args = new GameProcessArgs
                {
                    host = new WindowInteropHelper(_gamePlayerWnd).Handle.ToInt64(),

                    top = 0,
                    left = 0,
                    width = _gamePlayerWnd.ActualWidth,
                    height = _gamePlayerWnd.ActualHeight,

                    pipeName = pipeName,
                    userid = uid,
                    SessionId = session,
                    RoomId = sStreamName,
                    appid = appId,
                    mouseType = mouse,
                    ResType = resType,
                    ratio = 1.7777777777777777,
                    ua = UserService.Instance.UserId().sZenteRixUA,
                    gameType = gameType,
                    gameID = gameId,
                    // The game requires the tag; the client has no report session to give.
                    reportSession = "",
                    debugEnv = FXService.Instance.bDevEnv,
                };

                // Blocks this UI-thread call until the process has been launched or has failed to
                // launch.
                return _runPlayerProcess(args);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            // Reached only after an exception above, which goes to the console rather than the
            // log.
            return false;
        }

        /// <summary>
        /// Wraps body in an IPC ProtocolPacket tagged with id and queues it on the current pipe.
        /// Returns false without sending when there is no connected pipe, before the player
        /// connects or after ClosePlayer, so callers such as the ResType setter can run at any
        /// time.
        /// </summary>
        internal bool SendProcessMessage(ProtocolID id, byte[] body)
        {
            try
            {
                if ((_currentEndPoint == null) || (!_currentEndPoint.IsConnected))
                {
                    LogHelper.LogError("null end point or end point isn't connected.");
                    return false;
                }
                ProtocolPacket packet = new ProtocolPacket
                {
                    cmd = (int)id,
                    streamPacket = body
                };
                _currentEndPoint.AsyncSend(JceSerialize.ToBytes(packet));
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Closes both pipes and unhooks their events, then forgets the process reference; the
        /// process is not killed here.
        /// </summary>
        internal void ClosePlayer()
        {
            try
            {
                if (_currentEndPoint != null)
                {
                    _currentEndPoint.Close(false);
                    _currentEndPoint.ConnectedEvent -= _onPipeConnected;
                    _currentEndPoint.ReadDataEvent -= _onPipeMessage;
                    _currentEndPoint.CloseEvent -= _onPipeClosed;
                    _currentEndPoint = null;
                }

                if (_oldEndPoint != null)
                {
                    _oldEndPoint.Close(false);
                    _oldEndPoint.ConnectedEvent -= _onPipeConnected;
                    _oldEndPoint.ReadDataEvent -= _onPipeMessage;
                    _oldEndPoint.CloseEvent -= _onPipeClosed;
                    _oldEndPoint = null;
                }
                _currentProcess = null;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Shows a confirmation dialog whose texts depend on room ownership; it is parented to the
        /// tool window in full screen and to the host view's window otherwise. On confirmation it
        /// leaves full screen first, so the game window is owned by the host again, then asks
        /// GamePlayViewModel to stop the game.
        /// </summary>
        internal void OnExitClick()
        {
            MsgBoxOption msgBoxOption = new PeldaVo.Base.Utility.MsgBoxOption
            {
                TitleText = IsLocalRoomOwner() ? "确定要退出游戏吗?" : "确认不玩了吗?",
                MsgText = IsLocalRoomOwner() ? "游戏正在运行,再次进入将重新排队." : "将无法控制游戏.",
                OkContent = IsLocalRoomOwner() ? "退出游戏" : "交还",
                CancelContent = "取消",
                CancelVisible = true,
                ParentWnd = IsFullScreen ? _toolWnd : Window.GetWindow(_attachView),
                Act = (bool bIsOk) =>
                {
                    if (!bIsOk)
                    {
                        return;
                    }
                    if (IsFullScreen)
                    {
                        OnWindowModeClick();
                    }

                    _getPlayViewModel().StopGame(false);
                }
            };
            MessageBoxVM.Instance.ShowMsgBox(msgBoxOption);
        }

        /// <summary>
        /// Moves the game window to the screen origin, releases its owner so it can maximise on its
        /// own, keeps it topmost, and tells the input wrapper the window now starts at 0,0.
        /// </summary>
        internal void OnFullScreenClick()
        {
            if (IsFullScreen)
            {
                LogHelper.LogError("Already in full screen mode.");
                return;
            }
            IsFullScreen = true;
            _gamePlayerWnd.Top = 0;
            _gamePlayerWnd.Left = 0;
            _gamePlayerWnd.Owner = null;
            _gamePlayerWnd.WindowState = WindowState.Maximized;
            _gamePlayerWnd.Topmost = true;
            InputWrapper.InputWrapper_SetWndPos(0, 0);
        }

        /// <summary>
        /// IsFullScreen has to be cleared before _setGameWndPos, which returns early while it is
        /// true; the owner is restored from the attached view's window.
        /// </summary>
        internal void OnWindowModeClick()
        {
            if (!IsFullScreen)
            {
                LogHelper.LogError("Already in window mode.");
                return;
            }
            IsFullScreen = false;
            _gamePlayerWnd.Topmost = false;
            _gamePlayerWnd.WindowState = WindowState.Normal;
            _gamePlayerWnd.Owner = Window.GetWindow(_attachView);
            _setGameWndPos();
        }

        /// <summary>
        /// Returns to the caller before live starts. Flow: fetch living info, reuse the running
        /// broadcast's game id if one is live, verify the presenter and begin live, then send the
        /// click report whether or not live started.
        /// </summary>
        internal async void BeginLive()
        {
            FuncResult<GetLivingInfoRsp> result = await liveui.getLivingInfoAsync(new GetLivingInfoReq
            {
                tId = UserService.Instance.UserId(),
                lPresenterUid = UserService.Instance.UserId().lUid,
            });
            if (result.iSuccess != 0)
            {
                LogHelper.LogError("get living info failed !");
                return;
            }

            int iLastGameId = 0;
            // A nonzero bIsLiving means a broadcast is already running; its game id becomes the
            // iNewGameId of the begin request.
            if (result.rsp.bIsLiving != 0)
            {
                iLastGameId = result.rsp.tNotice.iGameId;
            }

            if (await _checkPresenterValid(iLastGameId))
            {
                // On success _onBeginLiveSuccess has already set BeingLive; this assignment
                // repeats it.
                BeingLive = true;
            }
        
            // The click report is skipped when the play view model cannot be found.
            if (_queryInterface(typeof(GamePlayViewModel).ToString()) is not GamePlayViewModel vm)
            {
                return ;
            }
            StartShowRC reportParams = new()
            {
                uid = $"{UserService.Instance.UserId().lUid}",
                game_id = vm.GetGameShowInfo()?.sGameId,
                game_name = vm.GetGameShowInfo()?.sGame,
                room_id = vm.GetGameRunInfo()?.RoomId,
                platform = "pc",
                game_platform = vm.GetGameShowInfo()?.iGameType == 1?"PC":"Mobile"
            };
            WelritoReport.SendWithParams("usr/start_show/window/people", reportParams, "悬浮球点击开播按钮人数");
        }

        /// <summary>
        /// Ends the broadcast at most once per begin: BeingLive is cleared first, so later calls
        /// from the end-live signals, the exit-room handler or the tip return early. bNeedREQ false
        /// is used when the end comes from a server notice, and bShowSummary false there and when
        /// leaving the room.
        /// </summary>
        internal void EndLive(bool bNeedREQ = true, bool bShowSummary = true)
        {
            if (!Helper.CheckMainAccess())
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    EndLive(bNeedREQ, bShowSummary);

                });
                return;
            }
            if (!BeingLive)
            {
                LogHelper.LogInfo("Already End Live!");
                return;
            }

            BeingLive = false;

            if (bNeedREQ)
            {
                _endLiveREQ();
            }

            if (bShowSummary)
            {
                // The summary reads _liveInfo and _msgCount, so it must be requested before
                // _clearLiveCache resets the count on another thread. The count is captured before
                // the async request starts.
                _showSummaryInfo();
            }

            _endLiveStream();

            // The heartbeat timer is disposed and nulled, so _onBeginLiveSuccess creates a fresh
            // one and its Elapsed subscription is not added twice.
            if (_liveHeartTimer != null)
            {
                _liveHeartTimer.Elapsed -= _onLiveHeartTimerElapsed;
                _liveHeartTimer.Stop();
                _liveHeartTimer.Dispose();
                _liveHeartTimer = null;
            }
            
            // The viewer text is cleared, stopping the chat timer ends the batching loop, and the
            // visible list is emptied before the queues are cleared in the background.
            sAttendee = "";
            _msgChatTimer.Stop();
            vPublicMsg.Clear();
            _clearLiveCache();
        }

        /// <summary>
        /// Sends the name and the announcement as two independent requests; neither waits for the
        /// other.
        /// </summary>
        internal void ChangeLiveInfo()
        {
            _changeLiveInfoREQ();
            _setLiveAnnouncementSettingREQ();
        }

        /// <summary>
        /// Sent straight to the player process; without a connected pipe it is dropped and logged.
        /// </summary>
        internal void SetMicphoneStatus(bool bOpen)
        {
            SendProcessMessage(ProtocolID.ePID_SetMicphoneStatus, JceSerialize.ToBytes(new SetMicphoneStatus
            {
                bIsOpen = bOpen
            }));
        }

        /// <summary>
        /// Confirms before ending live with the default arguments, so the end request is sent and
        /// the summary is shown.
        /// </summary>
        internal void ShowEndLiveTip()
        {
            MsgBoxOption option = new()
            {
                MsgText = "确定要结束直播吗？",
                OkContent = "结束直播",
                Act = (bool ret) =>
                {
                    if (ret)
                    {
                        EndLive();
                    }
                }
            };
            MessageBoxVM.Instance.ShowMsgBox(option);
        }

        /// <summary>
        /// Opened by _checkPresenterValid for unverified presenters; when it closes its owner, the
        /// tool window, is activated again.
        /// </summary>
        internal void ShowGuideWnd()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                LiveGuideWnd wnd = new LiveGuideWnd(this);
                wnd.Closing += (object? sender, System.ComponentModel.CancelEventArgs args) =>
                {
                    wnd.Owner?.Activate();
                };
                wnd.Owner = _toolWnd;
                wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                wnd.Show();
            });
        }

        /// <summary>
        /// The window is created on the UI thread later, while the report below is sent right away
        /// from the calling thread.
        /// </summary>
        internal void ShowVerifyWnd()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                PresenterVerifyWnd wnd = new PresenterVerifyWnd
                {
                    Title = "主播认证",
                    Owner = _toolWnd,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                wnd.Show();
            });
            GamePlayViewModel vm = _getPlayViewModel();
            IdCheckRC reportParams = new IdCheckRC
            {
                uid = $"{UserService.Instance.UserId().lUid}",
                game_id = vm.GetGameShowInfo()?.sGameId,
                game_name = vm.GetGameShowInfo()?.sGame,
                room_id = vm.GetGameRunInfo()?.RoomId,
                platform = "pc",
                game_platform = vm.GetGameShowInfo()?.iGameType == 1 ? "PC" : "Mobile"
            };
            WelritoReport.SendWithParams("usr/id/check/people", reportParams, "进入实名认证人数");
        }

        // 属性
        public bool AlwaysShowNetDelay
        {
            get => _alwaysShowNetDelay;
            set => Set(nameof(AlwaysShowNetDelay), ref _alwaysShowNetDelay, value);
        }

        public long NetDelay
        {
            get => _netDelay;
            set => Set(nameof(NetDelay), ref _netDelay, value);
        }

        /// <summary>
        /// Each assignment, including one that keeps the same value, sends ePID_UpdateResType with
        /// the mode to the player process.
        /// </summary>
        public ResolutionType ResType
        {
            get => _resType;
            set
            {
                Set(nameof(ResType), ref _resType, value);
                SendProcessMessage(ProtocolID.ePID_UpdateResType,
                    JceSerialize.ToBytes(new UpdateResolutionType()
                    {
                        type = (int)_resType,
                        ratio = 1.7777777777777777
                    }));
            }
        }

        public RateLevel Rate
        {
            get => _rate;
            set => Set(nameof(Rate), ref _rate, value);
        }

        /// <summary>
        /// The old value is captured before Set so _invokeRunningTypeChanged gets both; it runs on
        /// every assignment, even when the value does not change.
        /// </summary>
        public RunType RunningType
        {
            get => _runningType;
            set
            {
                RunType ori = _runningType;
                Set(nameof(RunningType), ref _runningType, value);
                _invokeRunningTypeChanged(ori, _runningType);
            }
        }

        public bool IsFullScreen
        {
            get => _isFullScreen;
            set => Set(nameof(IsFullScreen), ref _isFullScreen, value);
        }

        public bool ShowFloatBtn
        {
            get => _showFloatBtn;
            set => Set(nameof(ShowFloatBtn), ref _showFloatBtn, value);
        }

        public bool RoomOwner
        {
            get => _roomOwner;
            set => Set(nameof(RoomOwner), ref _roomOwner, value);
        }

        public string ExitContent
        {
            get => _exitContent;
            set => Set(nameof(ExitContent), ref _exitContent, value);
        }

        public bool BeingLive
        {
            get => _beingLive;
            set => Set(nameof(BeingLive), ref _beingLive, value);
        }

        /// <summary>
        /// Lazily created command that does nothing.
        /// </summary>
        public DelegateCommand DummyCommand
        {
            get => _dummyCommand ?? (_dummyCommand = new DelegateCommand(obj => { }));
        }

        public string sLiveUrl
        {
            get => _sLiveUrl;
            set => Set(nameof(sLiveUrl), ref _sLiveUrl, value);
        }

        public string sLiveName
        {
            get => _sLiveName;
            set => Set(nameof(sLiveName), ref _sLiveName, value);
        }

        public string sLiveDesc
        {
            get => _sLiveDesc;
            set => Set(nameof(sLiveDesc), ref _sLiveDesc, value);
        }

        /// <summary>
        /// Set to "0" when live begins, updated from the attendee signal through
        /// _getNumberShowString, and emptied by EndLive.
        /// </summary>
        public string sAttendee
        {
            get => _sAttendee;
            set => Set(nameof(sAttendee), ref _sAttendee, value);
        }

        public string sSummaryAttendee
        {
            get => _sSummaryAttendee;
            set => Set(nameof(sSummaryAttendee), ref _sSummaryAttendee, value);
        }

        public string sSummaryMsgCnt
        {
            get => _sSummaryMsgCnt;
            set => Set(nameof(sSummaryMsgCnt), ref _sSummaryMsgCnt, value);
        }

        public bool IsPCToolBarOpen
        {
            get => _isPCToolBarOpen;
            set => Set(nameof(IsPCToolBarOpen), ref _isPCToolBarOpen, value);
        }

        public bool bIsMicOpen
        {
            get => _bIsMicOpen;
            set => Set(nameof(bIsMicOpen), ref _bIsMicOpen, value);
        }

        public bool bIsShowBarrage
        {
            get => _bIsShowBarrage;
            set => Set(nameof(bIsShowBarrage), ref _bIsShowBarrage, value);
        }

        public bool CanGoNewMsg
        {
            get => _CanGoNewMsg;
            set => Set(nameof(CanGoNewMsg), ref _CanGoNewMsg, value);
        }

        public bool IsAutoScrollEnd
        {
            get => _IsAutoScrollEnd;
            set => Set(nameof(IsAutoScrollEnd), ref _IsAutoScrollEnd, value);
        }

        /// <summary>
        /// Replaced with a new collection when it passes 1200 entries in _onMsgChatElapsed, so
        /// bindings must follow the property rather than hold one instance.
        /// </summary>
        public ObservableCollection<LivePublicMsg> vPublicMsg
        {
            get => _vPublicMsg;
            set => Set(nameof(vPublicMsg), ref _vPublicMsg, value);
        }

        /// <summary>
        /// Raised on the UI thread after the tool window's visibility has been updated for the new
        /// type.
        /// </summary>
        public Action<RunType, RunType> RunningTypeChanged { get; set; }

        public Action<byte[]> OnChangeAvCodeRes { get; set; }

        public InputWrapper.SendMouseInfoEventHandler SendMouseInfoEvent { get; protected set; }

        public Action<ZENTERIX.CloudCursorData> UpdateCursorAct { get; set; }

        /// <summary>
        /// Set by _startLiveStream; the end-live and begin-live signal handlers and the summary
        /// request read the live id from its begin response.
        /// </summary>
        private LiveInfo _liveInfo { get; set; }

        private long _netDelay;

        private RunType _runningType;

        private bool _isFullScreen;

        private bool _showFloatBtn;

        private bool _roomOwner;

        private string _exitContent;

        private bool _beingLive;

        private DelegateCommand _dummyCommand;

        private bool _isPCToolBarOpen;

        private bool _CanGoNewMsg;

        /// <summary>
        /// Invoked on the UI thread each time a chat message is queued, before the batching timer
        /// has moved it into vPublicMsg.
        /// </summary>
        public Action NewMsgAct;

        private readonly FnQueryInterface _pFnQueryInterface;

        private EndPoint _currentEndPoint;

        /// <summary>
        /// Pipe of the previous player, kept open until the new player reports audio data.
        /// </summary>
        private EndPoint _oldEndPoint;

        /// <summary>
        /// The process killed at the start of the next _runPlayerProcess.
        /// </summary>
        private Process _currentProcess;

        private readonly GamePlayerWnd _gamePlayerWnd;

        private readonly ToolWnd _toolWnd;

        private FrameworkElement _attachView;

        /// <summary>
        /// False until the first encoder response has been handled, so that response updates Rate
        /// without a toast.
        /// </summary>
        private bool _needShowTip;

        private Timer _tsInfoTimer;

        private Thread _tsThread;

        /// <summary>
        /// Cloud-game id to game id map from _getCloudGameMappingInfoREQ; null until that request
        /// succeeds.
        /// </summary>
        private Dictionary<string, int> _cgToZenterixGameIdMap;

        private int _iDefaultGameId;

        private bool _alwaysShowNetDelay = true;

        private ResolutionType _resType = ResolutionType.YCMEDIA_VIDEORATIOMODE_ASPECT_FIT;

        private RateLevel _rate = RateLevel.RateMedium;

        private string _sLiveUrl = "";

        private string _sLiveName = "";

        private string _sLiveDesc = "";

        private string _sAttendee = "";

        private string _sSummaryAttendee = "";

        private string _sSummaryMsgCnt = "";

        private bool _bIsMicOpen = true;

        private bool _bIsShowBarrage = true;

        private bool _IsAutoScrollEnd = true;

        private bool bFirstShowSetting { get; set; } = true;

        private ObservableCollection<LivePublicMsg> _vPublicMsg = new();

        private readonly MsgBusImpl _msgBus = new MsgBusImpl();

        private bool _needReportStartUp = true;

        /// <summary>
        /// Filled with timestamp strings by _onUpdateTsEvent and drained by the background thread.
        /// </summary>
        private readonly BlockingCollection<string> _tsStringList = new();

        /// <summary>
        /// Created with a 20 s interval; its handler is attached and the timer started only in
        /// _onBeginLiveSuccess.
        /// </summary>
        private Timer _liveHeartTimer = new(20000);
        
        /// <summary>
        /// 120 ms batching interval; the handler stops the timer and restarts it after the UI
        /// append, so ticks never overlap.
        /// </summary>
        private readonly Timer _msgChatTimer = new Timer(120);

        /// <summary>
        /// _msgLock guards _vMsgCache and _msgCount together; _sysMsgLock guards _vSysMsgCache.
        /// </summary>
        private readonly object _msgLock = new object();
        private readonly object _sysMsgLock = new object();
        private readonly Queue<SystemMsgItem> _vSysMsgCache = new();
        private readonly Queue<ZENTERIX.MessageNotice> _vMsgCache = new();
        

        [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceCounter")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceFrequency")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);

        /// <summary>
        /// Milliseconds from the performance counter, count * 1000 / freq. Example: freq 10,000,000
        /// and count 25,000,000,000 give 2,500,000. Returns -1 when either value is not positive or
        /// a call throws.
        /// </summary>
        private static int GetCurrentTimestamp()
        {
            try
            {
                long freq;
                QueryPerformanceFrequency(out freq);
                long count;
                QueryPerformanceCounter(out count);
                if (freq <= 0 || count <= 0)
                {
                    LogHelper.LogError("param error!");
                    return -1;
                }

                return (int)(((count) * 1000) / freq);
            }
            catch
            {
            }
            return -1;
        }

        private void _onPipeConnected(object sender, PipeConnectedEventArgs args)
        {
            LogHelper.LogInfo("Pipe Connected!!!");
        }

        /// <summary>
        /// Runs on the pipe's read callback. A packet goes on only when it deserialises, its cmd
        /// lies strictly between ePID_MINVALUE and ePID_MAXVALUE, and its body is non-empty; any
        /// other packet is logged and dropped.
        /// </summary>
        private void _onPipeMessage(object sender, PipeEventArgs args)
        {
            try
            {
                ProtocolPacket packet = JceSerialize.FromBytes<ProtocolPacket>(args.Data);

                if (packet == null)
                {
                    LogHelper.LogError("protocol packet is invalid.");
                    return;
                }

                if (packet.cmd <= (int)ProtocolID.ePID_MINVALUE || packet.cmd >= (int)ProtocolID.ePID_MAXVALUE)
                {
                    LogHelper.LogError("invalid ipc command.");
                    return;
                }

                if ((packet.streamPacket == null) || (packet.streamPacket.Length == 0))
                {
                    LogHelper.LogError("ipc packet is null or empty.");
                    return;
                }

                _processPipePacket(packet);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _onPipeClosed(object sender, EventArgs args)
        {
            try
            {
                LogHelper.LogInfo("on pipe close pipeName ==>" + (sender as EndPoint)?.PipeName);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Commands inside the valid range but not listed here are ignored.
        /// </summary>
        private void _processPipePacket(ProtocolPacket packet)
        {
            try
            {
                switch (packet.cmd)
                {
                    case (int)ProtocolID.ePID_UpdateTsEvent:
                        _onUpdateTsEvent(packet.streamPacket);
                        break;
                    case (int)ProtocolID.ePID_UpdateFpsEvent:
                        _onUpdateFpsEvent(packet.streamPacket);
                        break;
                    case (int)ProtocolID.ePID_VideoSizeChanged:
                        _onVideoSizeChanged(packet.streamPacket);
                        break;
                    case (int)ProtocolID.ePID_AudioDataChanged:
                        _onAudioDataChanged(packet.streamPacket);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _onUpdateFpsEvent(byte[] bytes)
        {
            try
            {
                UpdateFPSPacket packet = JceSerialize.FromBytes<UpdateFPSPacket>(bytes);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Strings whose first four characters are 20:0 are discarded; everything else goes to the
        /// parsing thread. Example: 20:0#5:40 is dropped, 20:15#5:40 is queued.
        /// </summary>
        private void _onUpdateTsEvent(byte[] bytes)
        {
            try
            {
                string content = Encoding.UTF8.GetString(bytes);
                int cnt = content.Count();
                if (cnt >= 4 && content.Substring(0, 4) == "20:0")
                {
                    return;
                }

                _tsStringList.Add(content);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Moves to the UI thread, then passes the video rectangle reported by the player to the
        /// input wrapper.
        /// </summary>
        private void _onVideoSizeChanged(byte[] bytes)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        _onVideoSizeChanged(bytes);
                    });
                    return;
                }
                VideoSizeChanged packet = JceSerialize.FromBytes<VideoSizeChanged>(bytes);
                if (packet == null)
                {
                    return;
                }
                InputWrapper.InputWrapper_SetVideoPos(packet.left, packet.top, packet.width, packet.height);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The first audio data from a started player is where the game window becomes visible, the
        /// previous player's pipe is closed and, for the room owner, the start-up reports are sent
        /// once.
        /// </summary>
        private void _onAudioDataChanged(byte[] bytes)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        _onAudioDataChanged(bytes);
                    });
                    return;
                }
                _gamePlayerWnd.Show();

                _closeOldPipe();

                if (_needReportStartUp && RoomOwner)
                {
                    _reportStartGame();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Answers only for this class's own type name; other names fall through to the
        /// constructor's function in _queryInterface.
        /// </summary>
        public IComponent QueryInterface(string name)
        {
            return name == typeof(GamePlayerProxy).ToString()? this : null;
        }

        /// <summary>
        /// Returns the view the game window currently overlays, or null when detached.
        /// </summary>
        public FrameworkElement GetHostView(object param)
        {
            return _attachView;
        }

        public void ServerPush(CYLANIA.CommChatRoomNotice notice)
        {
            
        }

        /// <summary>
        /// Only notices with iType 2 are handled; their data is decoded as an audio room notice.
        /// </summary>
        public void BusinessPush(ZENTERIX.ObroNiaClientCommNotice notice)
        {
            if (notice.iType == 2)
            {
                _onAudioRoomCloudGamePush(notice.vData.ToArray());
                return;
            }
        }

        /// <summary>
        /// Moving the host window moves the game window with it.
        /// </summary>
        private void _onAttachViewLocationChanged(object sender, EventArgs args)
        {
            _setGameWndPos();
        }

        /// <summary>
        /// NewValue is the boxed visibility flag, whose text is parsed back to a bool. The game
        /// window follows the host view's visibility, but is shown again only while the run type is
        /// TypeGame or TypeGaming.
        /// </summary>
        private void _onAttcahViewVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            try
            {
                
                if (!bool.Parse(args.NewValue.ToString() ?? "false"))
                {
                    if (_gamePlayerWnd.Visibility == Visibility.Visible)
                    {
                        _gamePlayerWnd.Hide();
                    }
                    return;
                }
                if (_gamePlayerWnd.Visibility == Visibility.Visible)
                {
                    return;
                }

                if (RunningType == RunType.TypeGaming || RunningType == RunType.TypeGame)
                {
                    _gamePlayerWnd.Show();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _onAttachViewSizeChanged(object sender, SizeChangedEventArgs args)
        {
            try
            {
                // An empty size is ignored so the game window keeps its last bounds.
                if (args.NewSize.IsEmpty)
                {
                    return;
                }
                _setGameWndPos();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Only in TypeGaming does the tool window track the game window's moves.
        /// </summary>
        private void _onGamePlayerWndLocationChanged(object sender, EventArgs args)
        {
            if (RunningType != RunType.TypeGaming)
            {
                return;
            }
            _setToolWndPos();
        }

        /// <summary>
        /// Tells the player process the new size and the DPI scale, then lays the tool window over
        /// the game window again.
        /// </summary>
        private void _onGamePlayerWndSizeChanged(object sender, SizeChangedEventArgs args)
        {
            if (args.NewSize.IsEmpty)
            {
                return;
            }
            
            SendProcessMessage(ProtocolID.ePID_WindowSizeChanged, JceSerialize.ToBytes(new WindowSizeChanged()
            {
                Width = args.NewSize.Width,
                Height = args.NewSize.Height,
                Scale = DPIHelper.GetDpiFromVisual(_gamePlayerWnd)
            }));
            _setToolWndPos();
        }

        /// <summary>
        /// While gaming, the tool window is shown and hidden together with the game window.
        /// </summary>
        private void _onGamePlayerWndVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            try
            {
                if (RunningType != RunType.TypeGaming)
                {
                    return;
                }
                if (!bool.Parse(args.NewValue.ToString()?? "false"))
                {
                    if (_toolWnd.Visibility == Visibility.Visible)
                    {
                        _toolWnd.Hide();
                    }
                }
                else if (_toolWnd.Visibility != Visibility.Visible)
                {
                    _toolWnd.Show();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Notices are matched by full type name, the same strings MsgBusImpl registers.
        /// </summary>
        private void _onMsgBusRecv(JceStruct jce, IMsgBus msgBus)
        {
            string typeName = jce.GetType().ToString();
            if (typeName == typeof(ExitRoomNotice).ToString())
            {
                // The UI work is queued; the cache clear and the unsubscribe below run on the
                // receiving thread without waiting for it.
                Helper.InvokeOnUIAsync(() =>
                {
                    if (IsFullScreen)
                    {
                        OnWindowModeClick();
                    }
                    _getPlayViewModel().StopGame(true);
                    if (BeingLive)
                    {
                        // Leaving the room sends the end request but shows no summary.
                        EndLive(true, false);
                    }
                });
                LogHelper.LogInfo("playerproxy:on exit room ==>.");
                _msgBus.ClearCache();
                _getGameViewModel().GameCtrlStateChanged -= _gameCtrlStateChanged;
                return;
            }

            if (typeName == typeof(EnterRoomNotice).ToString())
            {
                Helper.InvokeOnUIAsync(()=>
                {
                    // The handler stays attached for the room's lifetime and the exit-room branch
                    // removes it. The state is set to NoControl and then to Control for the room
                    // owner or Watch for others.
                    _getGameViewModel().GameCtrlStateChanged += _gameCtrlStateChanged;
                    _getGameViewModel().ControlState = GameControlState.NoControl;
                    _getGameViewModel().ControlState = IsLocalRoomOwner()
                        ? GameControlState.Control
                        : GameControlState.Watch;
                });
                return;
            }

        }

        /// <summary>
        /// Decodes the server's answer to ChangeRate. A nonzero rs shows a failure toast; otherwise
        /// the bitrate echoed in the codec data picks Rate, the player is told the bitrate, and a
        /// running broadcast gets a matching stream request. Example: an echoed 8,000,000 sets
        /// RateMedium and, while live, requests 8000. A value outside the three leaves Rate
        /// unchanged but is still forwarded.
        /// </summary>
        private void _onChangeAvCodeRes(byte[] bytes)
        {
            try
            {
                Action<string> showToast = (string content) =>
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        Toast t = new Toast();
                        t.SetContent(content);
                        t.SetOwner(_toolWnd);
                        t.Show();
                    });
                };

                ChangeAvCodeRes packet = Wup.WupHelper.ByteToResp<ChangeAvCodeRes>(bytes);
                LogHelper.LogInfo("decode stream to ChangeAvCodeRes success!");
                if (packet.rs != 0)
                {
                    showToast("切换画质失败, 请重试");
                    return;
                }

                if (packet.avcode_data == null)
                {
                    LogHelper.LogError("AV code data is null");
                    return;
                }

                CloudGameAVCodec avcodec = JceSerialize.FromBytes<CloudGameAVCodec>(packet.avcode_data.ToArray());
                if (avcodec == null)
                {
                    return;
                }

                switch (avcodec.video_bitrate)
                {
                    case 10000000:
                        if (_needShowTip)
                        {
                            showToast("已切换至超清模式");
                        }
                        Rate = RateLevel.RateHigh;
                        break;
                    case 8000000:
                        if (_needShowTip)
                        {
                            showToast("已切换至高清模式");
                        }
                        Rate = RateLevel.RateMedium;
                        break;
                    case 4000000:
                        if (_needShowTip)
                        {
                            showToast("已切换至流畅模式");
                        }
                        Rate = RateLevel.RateLow;
                        break;
                    default:
                        break;
                }
                SendProcessMessage(ProtocolID.ePID_BitrateChanged, JceSerialize.ToBytes(new BitrateChanged
                {
                    iBitrate = avcodec.video_bitrate
                }));
                if (BeingLive)
                {
                    _changeStreamSettingREQ(Rate);
                }

                // After the first response, later rate changes show a toast.
                if (!_needShowTip)
                {
                    _needShowTip = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Called by the input wrapper with a native buffer; len bytes are copied into a managed
        /// array before sending, and nothing is sent while the control state is NoControl.
        /// </summary>
        private void _onSendMouseInfo(IntPtr content, int len)
        {
            try
            {
                if (_getGameViewModel().ControlState == GameControlState.NoControl)
                {
                    return;
                }
                
                if (content == IntPtr.Zero)
                {
                    LogHelper.LogError("content is null.");
                    return;
                }

                byte[] arrByte = new byte[len];
                Marshal.Copy(content, arrByte, 0, len);
                _getPlayViewModel().SendCommand("control", "", arrByte);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Places the game window over the attached view. PointToScreen gives device pixels,
        /// divided by the DPI scale into WPF units, and the input wrapper gets pixels back.
        /// Example: scale 1.5 and a view at pixel (300, 150) give Left 200 and Top 100, and the
        /// wrapper receives 300 and 150. Skipped when detached or in full screen.
        /// </summary>
        private void _setGameWndPos()
        {
            if (_attachView == null) { return; }
            
            if (IsFullScreen)
            {
                return;
            }
            double Scale = DPIHelper.GetDpiFromVisual(_attachView);
            System.Windows.Point gameWndPos = _attachView.PointToScreen(new System.Windows.Point(0, 0));
            _gamePlayerWnd.Top = gameWndPos.Y / Scale;
            _gamePlayerWnd.Left = gameWndPos.X / Scale;
            _gamePlayerWnd.Width = _attachView.ActualWidth ;
            _gamePlayerWnd.Height = _attachView.ActualHeight;
            // A host view on a monitor left of or above the primary one has negative coordinates.
            // They go through int, so the unsigned parameters carry their two's complement bits.
            InputWrapper.InputWrapper_SetWndPos((uint)(int)(_gamePlayerWnd.Left * Scale), (uint)(int)(_gamePlayerWnd.Top * Scale));
        }

        /// <summary>
        /// Gives the tool window the game window's exact bounds, but only in the TypeGame and
        /// TypeGaming run types.
        /// </summary>
        private void _setToolWndPos()
        {
            if (RunningType != RunType.TypeGame && RunningType != RunType.TypeGaming)
            {
                return;
            }
            _toolWnd.Top = _gamePlayerWnd.Top;
            _toolWnd.Left = _gamePlayerWnd.Left;
            _toolWnd.Width = _gamePlayerWnd.Width;
            _toolWnd.Height = _gamePlayerWnd.Height;
            
        }

        /// <summary>
        /// Moves to the UI thread, shows the tool window for TypeGaming and hides it for every
        /// other type, then notifies subscribers.
        /// </summary>
        private void _invokeRunningTypeChanged(RunType oldValue, RunType newValue)
        {
            if (!Helper.CheckMainAccess())
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    _invokeRunningTypeChanged(oldValue, newValue);
                });
                return;
            }
            if (newValue == RunType.TypeGaming)
            {
                _toolWnd.Show();
                _setToolWndPos();
            }
            else
            {
                _toolWnd.Hide();
            }
            RunningTypeChanged?.Invoke(oldValue, newValue);
        }

        /// <summary>
        /// Closes the previous player's pipe once the new player is producing audio; unhooking its
        /// events keeps late packets from that pipe out of _onPipeMessage.
        /// </summary>
        private void _closeOldPipe()
        {
            if (!Helper.CheckMainAccess())
            {
                Helper.InvokeOnUIAsync(_closeOldPipe);
                return;
            }
            if (_oldEndPoint == null)
            {
                return;
            }
            _oldEndPoint.Close(false);
            _oldEndPoint.ConnectedEvent -= _onPipeConnected;
            _oldEndPoint.ReadDataEvent -= _onPipeMessage;
            _oldEndPoint.CloseEvent -= _onPipeClosed;
            _oldEndPoint = null;
        }

        /// <summary>
        /// The launch runs on a pool thread while this thread waits on the TaskCompletionSource;
        /// each path in the task sets a result, so the wait ends whether the launch succeeds, fails
        /// or throws.
        /// </summary>
        private bool _runPlayerProcess(GameProcessArgs args)
        {
            // Mouse type 1 switches the input wrapper to relative mode; any other value turns it
            // off.
            InputWrapper.InputWrapper_SetMouseRelativeMode(args.mouseType == 1);
            LogHelper.LogInfo($"mouse type ==> {args.mouseType}");
            var result = new TaskCompletionSource<bool>();
            Task.Run(() =>
            {
                try
                {
                    LogHelper.LogInfo($"try to kill last process ==>{_currentProcess?.Id}");
                    // The previous player process, if still referenced, is killed before the new
                    // one starts.
                    _currentProcess?.Kill();
                    // The dev environment flag picks a different package folder; either path is
                    // resolved against the application base path.
                    string strGameExe = FXService.Instance.bDevEnv
                        ? "Packages\\CloudGame_Test\\Zenterix.CloudGame.Game.exe"
                        : "Packages\\CloudGameFX\\Zenterix.CloudGame.Game.exe";
                    // The whole argument struct is serialized to text by JceSerialize.ToString and
                    // passed as the command line, without the shell and without a console window.
                    var p = new Process
                    {
                        StartInfo =
                        {
                            UseShellExecute = false,
                            CreateNoWindow = true,
                            FileName = Path.Combine(FXService.Instance.AppBasePath, strGameExe),
                            Arguments = JceSerialize.ToString(args)
                        }
                    };
                    if (p.Start())
                    {
                        _currentProcess = p;
                        result.SetResult(true);
                    }
                    else
                    {
                        LogHelper.LogError("create player process failed.");
                        result.SetResult(false);
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                    result.SetResult(false);
                }
            });
            return result.Task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Looks locally first, then asks the constructor's function; returns null when neither
        /// knows the name.
        /// </summary>
        private IComponent _queryInterface(string name)
        {
            IComponent c = QueryInterface(name) ?? _pFnQueryInterface?.Invoke(name);

            return c;
        }

        private GamePlayViewModel _getPlayViewModel()
        {
            return _queryInterface(typeof(GamePlayViewModel).ToString()) as GamePlayViewModel;
        }

        private GameViewModel _getGameViewModel()
        {
            return _queryInterface(typeof(GameViewModel).ToString()) as GameViewModel;
        }

        /// <summary>
        /// Clears _needReportStartUp first so the reports go out once per StartPlayer, then sends a
        /// start-up report and a stream-pulled report, both stamped with local time.
        /// </summary>
        private void _reportStartGame()
        {
            _needReportStartUp = false;
            var vm = _getPlayViewModel();
            string startType = "list";
            StartUpRC reportParams = new StartUpRC
            {
                uid = $"{UserService.Instance.UserId().lUid}",
                game_id = vm.GetGameShowInfo()?.sGameId,
                game_name = vm.GetGameShowInfo()?.sGame,
                room_id = vm.GetGameRunInfo()?.RoomId,
                platform = "pc",
                game_platform = vm.GetGameShowInfo()?.iGameType == 1 ? "PC" : "Mobile",
                game_startup_time = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}",
                game_startfrom = startType
            };
        
            WelritoReport.SendWithParams("usr/status/game/start-up",reportParams, "用户成功开启游戏");
            var gameId = vm.GetGameShowInfo()?.sGameId;
            var roomId = vm.GetGameRunInfo()?.RoomId;
            TSStreamPulled tsReportParam = new TSStreamPulled()
            {
                uid = $"{UserService.Instance.UserId().lUid}",
                game_id = gameId,
                game_name = vm.GetGameShowInfo()?.sGame,
                game_platform = vm.GetGameShowInfo()?.iGameType == 1 ? "PC" : "Mobile",
                platform = "pc",
                room_id = roomId,
                timestamp = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}"
            };
            WelritoReport.SendWithParams("usr/time_statistics/stream_pulled", tsReportParam, "游戏拉流成功");
        }

        // 开播相关
        private async Task<bool> _checkPresenterValid(int iLastGameId)
        {
            // A failed lookup returns false with only a log entry; a presenter whose iVerified is
            // not 1 gets the guide window instead of a begin request.
            FuncResult<GetPresenterVeriInfoRsp> result = await liveui.getPresenterVeriInfoAsync(new GetPresenterVeriInfoReq
            {
                tId = UserService.Instance.UserId(),
                lPresenterUid = UserService.Instance.UserId().lUid,
            });
            if (result.iSuccess != 0)
            {
                LogHelper.LogError("check presenter valid failed !");
                return false;
            }
            
            if (result.rsp.iVerified != 1)
            {
                ShowGuideWnd();
                return false;
            }

            LogHelper.LogInfo($"Begin Live REQ!");
            return await _beginLiveREQ(iLastGameId);
        }

        /// <summary>
        /// The bitrate field uses the RateLevel mapping in thousands. iNewGameId comes from the
        /// running broadcast, else from the game-id map keyed by sGameId, else from the default id.
        /// Example: iLastGameId 0 with sGameId in the map sends the mapped id; with the map still
        /// null it sends _iDefaultGameId.
        /// </summary>
        private async Task<bool> _beginLiveREQ(int iLastGameId)
        {
            BeginLiveReq req = new BeginLiveReq
            {
                tId = UserService.Instance.UserId(),
                iBitRate = 4000,
                iSourceType = 1
            };
            switch (Rate)
            {
                case RateLevel.RateLow:
                    req.iBitRate = 4000;
                    break;
                case RateLevel.RateMedium:
                    req.iBitRate = 8000;
                    break;
                case RateLevel.RateHigh:
                    req.iBitRate = 10000;
                    break;
                default:
                    break;
            }
            var id = _getPlayViewModel().GetGameShowInfo()?.sGameId;
            req.iNewGameId = iLastGameId != 0
                ? iLastGameId
                : (_cgToZenterixGameIdMap != null && id != null && _cgToZenterixGameIdMap.ContainsKey(id) ? _cgToZenterixGameIdMap[id] : _iDefaultGameId);

            FuncResult<BeginLiveRsp> result = await liveui.beginLiveAsync(req);
            if (result.iSuccess == 0)
            {
                long l = UserService.Instance.UserId().lUid;
                LogHelper.LogInfo(
                    $"Begin live success! Pid=>{l}, RoomId=>{result.rsp.iRoomId}");
                //开始直播流
                _startLiveStream(result.rsp);
                // The viewing address differs only in its host prefix between dev and release
                // environments, followed by the room id.
                sLiveUrl = FXService.Instance.bDevEnv
                    ? $"test-www.stream.example/{result.rsp.iRoomId}"
                    : $"www.stream.example/{result.rsp.iRoomId}";
                
                // After success the order is stream start in the player, live name update, local
                // live state and timers, chat signal registration, joining the chat group, then a
                // system message queued for the next batch.
                _changeLiveInfoREQ();
                _onBeginLiveSuccess();

                // Signal 1400 delivers chat notices into _onMessageNotice.
                NetService.Instance.RegisterSignal(1400, _onMessageNotice);
                NetService.Instance.RegChatGroup(l);
                InsertSystemMsg(new SystemMsgItem { sContent = "开播成功! 大批观众即将到达围观" });
                return true;
            }
            LogHelper.LogError("Begin Live failed!");
            return false;
        }

        /// <summary>
        /// Sends the bitrate for a running broadcast in thousands, using the same mapping as
        /// _beginLiveREQ; the result is only logged.
        /// </summary>
        private void _changeStreamSettingREQ(RateLevel l)
        {
            ChangeStreamSettingReq req = new ChangeStreamSettingReq
            {
                tId = UserService.Instance.UserId(),
                iBitRate = 4000
            };
            switch (l)
            {
                case RateLevel.RateLow:
                    req.iBitRate = 4000;
                    break;
                case RateLevel.RateMedium:
                    req.iBitRate = 8000;
                    break;
                case RateLevel.RateHigh:
                    req.iBitRate = 10000;
                    break;
                default:
                    break;
            }
            TafReq tRet = new TafReq
            {
                eReqMode = ReqMode.ENUM_WUP_SERVERSTATE_ACTIVE,
                reqPack = WupHelper.MakeupPacket(req,
                    "liveui",
                    "changeStreamSetting"),
                OnCallRsp = (netRsp) =>
                {
                    if (netRsp.iSuccess == 0)
                    {
                        LogHelper.LogInfo($"Change Stream BitRate => {req.iBitRate}");
                    }
                    else
                    {
                        LogHelper.LogError("Change Stream BitRate failed!");
                    }
                }
            };
            NetService.Instance.Req(tRet);
        }
        
        /// <summary>
        /// Fills the game-id map and default game id; on failure both keep their previous values.
        /// </summary>
        private async void _getCloudGameMappingInfoREQ()
        {
            FuncResult<GetCloudGameMappingInfoRsp> result = await cloudgameui.getCloudGameMappingInfoAsync(
                new GetCloudGameMappingInfoReq
                {
                    tId = UserService.Instance.UserId()
                });
            if (result.iSuccess != 0)
            {
                return;
            }

            _cgToZenterixGameIdMap = result.rsp.mpCGid2ZenterixGid;
            _iDefaultGameId = result.rsp.iDefaultGameId;
        }

        
        /// <summary>
        /// Keeps the begin response for later live-id checks, then asks the player process to start
        /// pushing with the server's stream name and live id.
        /// </summary>
        internal void _startLiveStream(BeginLiveRsp rsp)
        {
            _liveInfo = new LiveInfo();
            _liveInfo.tBeginLiveRsp = rsp;
            SendProcessMessage(ProtocolID.ePID_StartLiveStream, JceSerialize.ToBytes(new StartLiveStreamReq()
            {
                sStreamName = rsp.sStreamName,
                lLiveId = rsp.lLiveId
            }));
        }

        /// <summary>
        /// An empty name gets a default built from the user's nickname. The name is sent in the
        /// request's sLiveDesc field, and the result is logged either way.
        /// </summary>
        private async void _changeLiveInfoREQ()
        {
            
            if (string.IsNullOrEmpty(sLiveName))
            {
                sLiveName = UserService.Instance.sNick + "的直播间";
            }
            FuncResult<ChangeLiveInfoRsp> result = await liveui.changeLiveInfoAsync(new ChangeLiveInfoReq
            {
                tId = UserService.Instance.UserId(),
                sLiveDesc = sLiveName
            });
            LogHelper.LogError(result.iSuccess == 0
                ? "Change Live Info: Message=>" + result.rsp.sMessage
                : "Change Live Info failed!");
        }

        /// <summary>
        /// Resets the message count, starts the chat batching timer and a 20 s auto-resetting
        /// heartbeat, fetches the announcement and registers the live signals.
        /// </summary>
        private void _onBeginLiveSuccess()
        {
            BeingLive = true;
            _msgCount = 0;

            _msgChatTimer.Start();
            // EndLive disposes and nulls the timer, so a later broadcast creates a new one here.
            if (_liveHeartTimer == null)
            {
                _liveHeartTimer = new Timer(20000);
            }
            _liveHeartTimer.AutoReset = true;
            _liveHeartTimer.Elapsed += _onLiveHeartTimerElapsed;
            _liveHeartTimer.Start();
            _getLiveAnnouncementSettingREQ();

            sAttendee = "0";

            // The three registrations are made from a task on TaskService.Current; each passes ()
            // => BeingLive as its last argument.
            _ = Task.Factory.StartNew(() =>
            {
                try
                {

                // Attendee counts are shown through _getNumberShowString.
                NetService.Instance.RegisterSignal(8006, (bytes) =>
                {
                    try
                    {
                        AttendeeCountNotice notice = WupHelper.ByteToResp<AttendeeCountNotice>(bytes.ToArray());
                        sAttendee = _getNumberShowString(notice.iAttendeeCount);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }, () => BeingLive);
                    
                // An end notice carrying the current live id ends live locally, without sending
                // the end request or showing the summary.
                NetService.Instance.RegisterSignal(8001, (bytes) =>
                {
                    try
                    {
                        EndLiveNotice notice = WupHelper.ByteToResp<EndLiveNotice>(bytes.ToArray());
                        if (BeingLive && notice is
                            {
                                lLiveId: var liveId
                            } && liveId == _liveInfo.tBeginLiveRsp.lLiveId)
                        {
                            EndLive(false, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }, () => BeingLive);

                // A begin notice carrying a different live id ends the local broadcast the same
                // way; one carrying the current id is ignored.
                NetService.Instance.RegisterSignal(8000, (bytes) =>
                {
                    try
                    {
                        BeginLiveNotice notice = WupHelper.ByteToResp<BeginLiveNotice>(bytes.ToArray());
                        if (BeingLive && notice is
                            {
                                lLiveId: var liveId
                            } && liveId != _liveInfo.tBeginLiveRsp.lLiveId)
                        {
                            EndLive(false, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }, () => BeingLive);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);

            // The success report is skipped when the play view model cannot be found.
            GamePlayViewModel vm = (_queryInterface(typeof(GamePlayViewModel).ToString()) as GamePlayViewModel);
            if (vm == null)
            {
                return ;
            }
            StartShowSuccessRC reportParams = new ()
            {
                uid = $"{UserService.Instance.UserId().lUid}",
                game_id = vm.GetGameShowInfo()?.sGameId,
                game_name = vm.GetGameShowInfo()?.sGame,
                room_id = vm.GetGameRunInfo()?.RoomId,
                platform = "pc",
                game_platform = vm.GetGameShowInfo()?.iGameType == 1?"PC":"Mobile"
            };
            WelritoReport.SendWithParams("usr/start_show/success/people", reportParams, "成功开播人数");
        }

        private void _onLiveHeartTimerElapsed(object sender, ElapsedEventArgs e)
        {
            _liveHeartBeatREQ();
        }

        /// <summary>
        /// System messages share each tick's budget with chat messages in _onMsgChatElapsed.
        /// </summary>
        private void InsertSystemMsg(SystemMsgItem msg)
        {
            try
            {
                lock (_sysMsgLock)
                {
                    _vSysMsgCache.Enqueue(msg);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The first successful fetch also opens the live settings window owned by the tool window;
        /// bFirstShowSetting keeps later broadcasts from opening it again. A failed fetch leaves
        /// the flag set, so the window opens on the next success.
        /// </summary>
        private async void _getLiveAnnouncementSettingREQ()
        {
            LiveAnnouncementFetchReq req = new()
            {
                tId = UserService.Instance.UserId(),
                lUId = UserService.Instance.UserId().lUid
            };
            FuncResult<LiveAnnouncementFetchRsp> result =
                await liveui.getPresenterLiveAnnouncementAsync(req);
            if (result.iSuccess == 0)
            {
                sLiveDesc = result.rsp.sLiveAnnouncement;
                
                if (!bFirstShowSetting)
                {
                    return;
                }

                bFirstShowSetting = false;
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        LiveSettingWnd wnd = new LiveSettingWnd(this)
                        {
                            Owner = _toolWnd
                        };
                        wnd.Show();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
            else
            {
                LogHelper.LogError("Get Live Anno failed!");
            }
        }

        /// <summary>
        /// Numbers above 99,999,999 use the 亿 suffix with one truncated decimal, above 9999 the 万
        /// suffix, otherwise plain digits. Examples: 123456 gives 12.3万, 250000000 gives 2.5亿,
        /// 10000 gives 1.0万 and 9999 stays 9999.
        /// </summary>
        private string _getNumberShowString(long lNum)
        {
            string s = "";
            try
            {
                if (lNum > 99999999)
                {
                    var l = (lNum / 100000000);
                    var x = (lNum % 100000000) / 10000000;
                    s = $"{l}.{x}亿";
                }
                else if (lNum > 9999)
                {
                    var l = (lNum / 10000);
                    var x = (lNum % 10000) / 1000;
                    s = $"{l}.{x}万";
                }
                else
                {
                    s = lNum.ToString();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return s;
        }

        /// <summary>
        /// Leaves the chat group before sending the end request and again after it succeeds.
        /// </summary>
        private async void _endLiveREQ()
        {
            NetService.Instance.RegChatGroup(UserService.Instance.UserId().lUid, false);
            FuncResult<EndLiveRsp> result = await liveui.endLiveAsync(new EndLiveReq
            {
                tId = UserService.Instance.UserId()
            });
            if (result.iSuccess == 0)
            {
                NetService.Instance.RegChatGroup(UserService.Instance.UserId().lUid, false);
                LogHelper.LogInfo("End live!");
            }
            else
            {
                LogHelper.LogError("End Live failed!REQ Failed!");
            }
        }

        /// <summary>
        /// Run every 20 s by the heartbeat timer on a pool thread; a failure is only logged with
        /// its code.
        /// </summary>
        private async void _liveHeartBeatREQ()
        {
            FuncResult<PresentHeartBeatReq> result = await onlineui.presenterHeartBeatNotifyAsync(
                new PresentHeartBeatReq { tId = UserService.Instance.UserId() });
            if (result.iSuccess != 0)
            {
                LogHelper.LogError($"Live Heart failed! iCode=>{result.iSuccess}");
            }
        }
        
        private void _showSummaryInfo()
        {
            _getLiveSummaryREQ();
        }

        /// <summary>
        /// The live id comes from _liveInfo; peak viewers from the response and the message count
        /// from the locked read are both formatted by _getNumberShowString before the summary
        /// window opens.
        /// </summary>
        private async void _getLiveSummaryREQ()
        {
            long msgCount;
            lock (_msgLock)
            {
                msgCount = _msgCount;
            }
            FuncResult<GetLiveSummaryRsp> result = await commui.getLiveSummaryAsync(new GetLiveSummaryReq
            {
                tId = UserService.Instance.UserId(),
                lLiveId = _liveInfo.tBeginLiveRsp.lLiveId
            });
            if (result.iSuccess == 0)
            {
                sSummaryAttendee = _getNumberShowString(result.rsp.iPeakViewer);
                sSummaryMsgCnt = _getNumberShowString(msgCount);
                _showSummaryWnd();
            }
            else
            {
                LogHelper.LogError("Change Live Info failed!");
            }
        }

        /// <summary>
        /// The summary window binds to this object and is owned by the tool window.
        /// </summary>
        private void _showSummaryWnd()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                LiveSummaryWnd wnd = new()
                {
                    DataContext = this,
                    Owner = _toolWnd,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                wnd.Show();
            });
        }

        private void _endLiveStream()
        {
            SendProcessMessage(ProtocolID.ePID_EndLiveStream, new byte[1]);
        }

        /// <summary>
        /// Counts chat messages accepted during the current broadcast; read for the summary and
        /// reset by _onBeginLiveSuccess and _clearLiveCache.
        /// </summary>
        private long _msgCount = 0;
        /// <summary>
        /// Drops notices that arrive outside live, that fail to decode or whose iShowMode is 2.
        /// </summary>
        private void _onMessageNotice(List<byte> bytes)
        {
            try
            {
                if (!BeingLive)
                {
                    return;
                }

                ZENTERIX.MessageNotice notice = Wup.WupHelper.ByteToResp<ZENTERIX.MessageNotice>(bytes.ToArray());

                if (notice == null || notice.iShowMode == 2)
                {
                    return;
                }

                _insertMessage(notice);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Queue and count change together under _msgLock; the UI notification is queued outside
        /// the lock.
        /// </summary>
        private void _insertMessage(ZENTERIX.MessageNotice rsp)
        {
            try
            {
                lock (_msgLock)
                {
                    _vMsgCache.Enqueue(rsp);
                    _msgCount++;
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    NewMsgAct?.Invoke();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Sends the current sLiveDesc as the announcement and logs the outcome.
        /// </summary>
        private async void _setLiveAnnouncementSettingREQ()
        {
            FuncResult<LiveAnnouncementSettingRsp> result = await liveui.setPresenterLiveAnnouncementAsync(new LiveAnnouncementSettingReq
            {
                tId = UserService.Instance.UserId(),
                sLiveAnnouncement = sLiveDesc
            });
            LogHelper.LogError(result?.iSuccess == 0
                ? $"Change Live Anno: Message=>{result?.rsp?.sMessage}"
                : "Change Live Anno failed!");
        }

        /// <summary>
        /// One batching tick: the timer stops, up to six entries leave the queues, chat first and
        /// system messages filling the rest, and the append runs on the UI thread, which restarts
        /// the timer. If live has ended by then the timer stays stopped.
        /// </summary>
        private void _onMsgChatElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _msgChatTimer.Stop();
                int iAllMaxCount = 6;

                List<LivePublicMsg> vAddMsgList = new List<LivePublicMsg>();

                List<LivePublicMsg> msgList = MakeupMessage(ref iAllMaxCount);
                if (msgList != null)
                {
                    vAddMsgList.AddRange(msgList);
                }
                List<LivePublicMsg> systemMsgList = MakeupSystemMsg(ref iAllMaxCount);
                if (systemMsgList != null)
                {
                    vAddMsgList.AddRange(systemMsgList);
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (!BeingLive)
                        {
                            return;
                        }
                        List<LivePublicMsg> appendedMsg = null;
                        // Past 1200 entries the oldest 1200 are dropped and the collection
                        // replaced. Example: 1250 entries plus 3 new ones leave 53.
                        if (vPublicMsg.Count > 1200)
                        {
                            appendedMsg = vPublicMsg.ToList();
                            appendedMsg.RemoveRange(0, 1200);
                        }
                        if (appendedMsg != null)
                        {
                            appendedMsg.AddRange(vAddMsgList);
                            vPublicMsg = new ObservableCollection<LivePublicMsg>(appendedMsg);
                        }
                        else
                        {
                            foreach (var livePubMsg in vAddMsgList)
                            {
                                vPublicMsg.Add(livePubMsg);
                            }
                        }
                        _msgChatTimer.Start();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });

            }
            catch (Exception ex)
            {
                // Restarting on failure keeps the batching loop alive.
                _msgChatTimer.Start();
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Takes system messages while the queue and the shared budget both allow, decrementing
        /// iAllMaxCount through the reference. Returns null when the queue was empty.
        /// </summary>
        private List<LivePublicMsg> MakeupSystemMsg(ref int iAllMaxCount)
        {
            List<LivePublicMsg> vMsg = null;
            try
            {
                List<SystemMsgItem> vBarrageMsg = null;
                lock (_sysMsgLock)
                {
                    if (_vSysMsgCache.Count > 0)
                    {
                        vBarrageMsg = new List<SystemMsgItem>();
                        while (_vSysMsgCache.Count > 0 && iAllMaxCount > 0)
                        {
                            vBarrageMsg.Add(_vSysMsgCache.Dequeue());
                            iAllMaxCount--;
                        }
                    }
                }

                if (vBarrageMsg != null)
                {
                    vMsg = vBarrageMsg.Select(v => new SystemMsgItem
                    {
                        sContent = v.sContent
                    }).Select(smi => new LivePublicMsg
                    {
                        eMsgType = LivePublicMsg.MsgType.Type_SysMessage,
                        objMsg = smi
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return vMsg;
        }

        /// <summary>
        /// Chat messages are capped at 3 per tick, or 4 when more than 50 are waiting, within the
        /// shared budget. Example: 60 chat and 5 system messages queued give 4 chat messages, then
        /// 2 system messages from the budget of 6.
        /// </summary>
        private List<LivePublicMsg> MakeupMessage(ref int iAllMaxCount)
        {
            List<LivePublicMsg> vMsg = null;
            try
            {
                List<ZENTERIX.MessageNotice> vBarrageMsg = null;
                lock (_msgLock)
                {
                    if (_vMsgCache.Count > 0)
                    {
                        vBarrageMsg = new List<ZENTERIX.MessageNotice>();
                        int iTempCount = _vMsgCache.Count > 50 ? 4 : 3;
                        while (_vMsgCache.Count > 0)
                        {
                            if (iAllMaxCount <= 0 || iTempCount <=0)
                            {
                                break;
                            }
                            vBarrageMsg.Add(_vMsgCache.Dequeue());
                            iAllMaxCount--;
                            iTempCount--;
                        }
                    }
                }

                if (vBarrageMsg != null)
                {
                    vMsg = vBarrageMsg.Select(v => new ChatMsgItem
                    {
                        sNick = v.tUserInfo.sNickName,
                        lUid = v.tUserInfo.lUid,
                        sContent = v.sContent
                    }).Select(cmi => new LivePublicMsg
                    {
                        eMsgType = LivePublicMsg.MsgType.Type_Message,
                        objMsg = cmi
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("make up message failed " + ex.Message);
            }
            return vMsg;
        }

        /// <summary>
        /// Consumer loop for _tsStringList. Each string is a #-separated list of id:timestamp
        /// pairs; pieces without exactly one colon are skipped and the first value of a repeated id
        /// wins. Example: 3:100#5:40#3:7 gives {3:100, 5:40}. The try wraps the whole loop, so a
        /// parse exception ends the thread.
        /// </summary>
        private void _onTSStringThreadHandler()
        {
            try
            {
                while (true)
                {
                    if (!_tsStringList.TryTake(out string sTSInfo, -1))
                    {
                        continue;
                    }
                    string[] arr = sTSInfo.Split("#");
                    Dictionary<int, long> dictIdTs = new Dictionary<int, long>();
                    foreach (var s in arr)
                    {
                        string[] arrTSInfo = s.Split(":");
                        if (arrTSInfo.Count() != 2)
                        {
                            continue;
                        }
                        int id = int.Parse(arrTSInfo[0]);
                        long ts = long.Parse(arrTSInfo[1]);

                        if (!dictIdTs.ContainsKey(id))
                        {
                            dictIdTs.Add(id, ts);
                        }
                    }
                    // Each entry of the report item gets its two ids' timestamp difference, or -1
                    // if either id is missing.
                    var tsReportItem = new TsReportItem();
                    foreach (var item in tsReportItem.vTsInfoList)
                    {
                        item.lTs = _getTsTime(dictIdTs, item.iId1, item.iId2, item.TargetName);
                    }

                    // lSignalDelay is computed only when all six timestamps are present.
                    if (dictIdTs.ContainsKey((int)EGameTs.EGT_SIGNALTORENDSUCC) &&
                        dictIdTs.ContainsKey((int)EGameTs.EGT_RECVTSINFOFROMSERVERSUCC) &&
                        dictIdTs.ContainsKey((int)EGameTs.EGT_RECVFROMSERVERTS) &&
                        dictIdTs.ContainsKey((int)EGameTs.EGT_SENDREQBEFOREH264) &&
                        dictIdTs.ContainsKey((int)EGameTs.EGT_SENDREQBEFORETCP) &&
                        dictIdTs.ContainsKey((int)EGameTs.EGT_GETTCPREQRSPTS))
                    {
                        tsReportItem.lSignalDelay = dictIdTs[(int)EGameTs.EGT_SIGNALTORENDSUCC] +
                                                    dictIdTs[(int)EGameTs.EGT_RECVTSINFOFROMSERVERSUCC] -
                                                    dictIdTs[(int)EGameTs.EGT_RECVFROMSERVERTS] -
                                                    (dictIdTs[(int)EGameTs.EGT_SENDREQBEFOREH264] +
                                                     dictIdTs[(int)EGameTs.EGT_SENDREQBEFORETCP] -
                                                     dictIdTs[(int)EGameTs.EGT_GETTCPREQRSPTS]);
                    }
                    // With more than one entry, the first entry's difference becomes the displayed
                    // network delay.
                    if (tsReportItem.vTsInfoList.Count > 1)
                    {
                        long lTsAll = tsReportItem.vTsInfoList[0].lTs;
                        _onUpdateNetDelay(lTsAll);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Clamps to 60000, ignores values below 1 including the -1 from _getTsTime, and updates
        /// NetDelay at most once per second. Example: 75000 becomes 60000.
        /// </summary>
        private void _onUpdateNetDelay(long netDelay)
        {
            netDelay = netDelay > 60000 ? 60000 : netDelay;
            if (netDelay < 1)
            {
                return;
            }
            if (DateTime.Now - _lastUpdateNetdelayTime <= TimeSpan.FromSeconds(1))
            {
                return;
            }
            _lastUpdateNetdelayTime = DateTime.Now;
            NetDelay = netDelay;
        }
        
        private DateTime _lastUpdateNetdelayTime = DateTime.Now;

        /// <summary>
        /// Returns id1's timestamp minus id2's, or -1 when either is missing. Example: {3:100,
        /// 5:40} with id1 3 and id2 5 gives 60.
        /// </summary>
        private long _getTsTime(Dictionary<int, long> dictIdTs, int id1, int id2, string sTSName)
        {
            try
            {
                bool bRet1 = dictIdTs.ContainsKey(id1);
                bool bRet2 = dictIdTs.ContainsKey(id2);
                if (bRet1 && bRet2)
                {
                    return dictIdTs[id1] - dictIdTs[id2];
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return -1;
        }

        /// <summary>
        /// Every 500 ms sends two entries with ids 20 and 21, each stamped by GetCurrentTimestamp,
        /// wrapped in a PROTOCOLID_TSINFO packet over the control command. A timestamp of -1 is
        /// only traced and still sent.
        /// </summary>
        private void _onTSInfoTimerElapsed(object sender, ElapsedEventArgs args)
        {
            try
            {
                ST_TSINFO_VEC stTSInfoVec = new ST_TSINFO_VEC();
                ST_TSINFO st1 = new ST_TSINFO();
                st1.id = 20;
                st1.ts = GetCurrentTimestamp();

                if (st1.ts <= 0)
                {
                    Trace.WriteLine($"item1 ts error! ts=>{st1.ts}");
                }
                ST_TSINFO st2 = new ST_TSINFO();
                st2.id = 21;
                st2.ts = GetCurrentTimestamp();

                if (st2.ts <= 0)
                {
                    Trace.WriteLine($"item2 ts error! ts=>{st2.ts}");
                }

                stTSInfoVec.infos = new List<ST_TSINFO>();
                stTSInfoVec.infos.Add(st1);
                stTSInfoVec.infos.Add(st2);
                
                _getPlayViewModel().SendCommand("control", "", WupHelper.RespToBytes(new ZENTERIX.ProtocolPacket
                    {
                        protocolId = (int)ProtocolId.PROTOCOLID_TSINFO,
                        packetBytes = WupHelper.RespToBytes(stTSInfoVec).ToList()
                    }).ToArray());
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _onAudioRoomCloudGamePush(byte[] bytes)
        {
            var audioRoomBase = WupHelper.ByteToResp<AudioRoomBaseNotice>(bytes);
            if (audioRoomBase == null)
            {
                LogHelper.LogError("audio room base notice is null.");
                return;
            }

            int iUri = audioRoomBase.iUri;
        }

        /// <summary>
        /// For non-owners the tool window appears with Control and hides with NoControl; for owners
        /// it follows the run type. Control turns the IME off, hooks input on the tool window and
        /// starts gamepad monitoring, and the mouse callback is set only when the hook returns
        /// CallResult_OK. NoControl reverses these steps; Watch matches neither branch.
        /// </summary>
        private void _gameCtrlStateChanged(GameControlState state)
        {
            if (!Helper.CheckMainAccess())
            {
                Helper.InvokeOnUIAsync(()=>
                {
                    _gameCtrlStateChanged(state);
                });
                return;
            }
            
            if (_toolWnd == null)
            {
                return;
            }
            
            if (!IsLocalRoomOwner())
            {
                if (state == GameControlState.Control)
                {
                    if (_toolWnd.Visibility != Visibility.Visible)
                    {
                        _toolWnd.Show();
                    }
                }
                else if (GameControlState.NoControl == state)
                {
                    if (_toolWnd.Visibility == Visibility.Visible)
                    {
                        _toolWnd.Hide();
                    }
                }
            }

            if (state == GameControlState.Control)
            {
                if (InputMethod.Current != null)
                {
                    InputMethod.Current.ImeState = InputMethodState.Off;
                }
                var c = InputWrapper.InputWrapper_InitHook(new WindowInteropHelper(_toolWnd).Handle);
                LogHelper.LogInfo($"input sdk init result ==> {c}");
                Manager.Instance.OnGamePadConnected += _onGamePadConnected;
                Manager.Instance.OnGamePadDisConnected += _onGamePadDisConnected;
                Manager.Instance.OnGamePadEvent += _onGamePadEvent;
                Manager.Instance.Start();
                if (c == InputWrapper.CallResult_OK)
                {
                    InputWrapper.InputWrapper_SetSendMouseInfoCallback(SendMouseInfoEvent);
                }
            }
            else if (GameControlState.NoControl == state)
            {
                InputWrapper.InputWrapper_UnInitHook();
                Manager.Instance.Stop();
                Manager.Instance.OnGamePadConnected -= _onGamePadConnected;
                Manager.Instance.OnGamePadDisConnected -= _onGamePadDisConnected;
                Manager.Instance.OnGamePadEvent -= _onGamePadEvent;
                if (InputMethod.Current != null)
                {
                    InputMethod.Current.ImeState = InputMethodState.On;
                }
            }
        }

        /// <summary>
        /// Runs as a pool task, so it can finish after EndLive returns; each queue is cleared under
        /// its own lock.
        /// </summary>
        private void _clearLiveCache()
        {
            _ = Task.Factory.StartNew(() =>
            {
                lock (_sysMsgLock)
                {
                    _vSysMsgCache.Clear();
                }
                lock (_msgLock)
                {
                    _vMsgCache.Clear();
                    _msgCount = 0;
                }
            });
        }
        

        /// <summary>
        /// Announces the new pad's serial number and stores the id returned in the response on the
        /// pad for the later unplug request.
        /// </summary>
        private void _onGamePadConnected(object? sender, GamePad gp)
        {
            try
            {
                LogHelper.LogInfo($"Send GamePad plugin, and sn==>{gp.GamePadSeqNum}");
                SendProtocolPack(ProtocolId.GAMEPAD_PLUGIN, ProtocolId.GAMEPAD_PLUGIN_RES,
                    new GamePadPlugInReq{
                        sn = gp.GamePadSeqNum
                    }, (bytes) =>
                    {
                        try
                        {
                            GamePadRes res = WupHelper.ByteToResp<GamePadRes>(bytes);
                            gp.GamePadId = res.id;
                            LogHelper.LogInfo($"GamePad plug result =>{res.code},sn==>{res.sn},id==>{res.id}");
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Uses the id stored on the pad by _onGamePadConnected.
        /// </summary>
        private void _onGamePadDisConnected(object? sender, GamePad gp)
        {
            try
            {
                LogHelper.LogInfo($"Send GamePad unplug id==>{gp.GamePadId}");
                SendProtocolPack(ProtocolId.GAMEPAD_UNPLUG, ProtocolId.GAMEPAD_UNPLUG_RES,
                    new GamePadUnPlugInReq{id = gp.GamePadId }, (bytes) =>
                    {
                        try
                        {
                            GamePadRes res = WupHelper.ByteToResp<GamePadRes>(bytes);
                            LogHelper.LogInfo($"GamePad unplug result =>{res.code}");
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Drops pad input while the control state is NoControl; here the game view model is read
        /// from CGModelInstance rather than through _queryInterface.
        /// </summary>
        private void _onGamePadEvent(object? sender, GamePadEventArgs e)
        {
            try
            {
                if (GameControlState.NoControl ==
                    ((GameViewModel)CGModelInstance.Instance.QueryInterface(typeof(GameViewModel).ToString())).ControlState)
                {
                    return;
                }
                SendProtocolPack(ProtocolId.GAMEPAD_EVENT, JceSerialize.ToBytes(e.gamePadEvent));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        
        /// <summary>
        /// The type names listed here are the ones _onMsgBusRecv compares against.
        /// </summary>
        private class MsgBusImpl : BaseMsgBus
        {
            public override List<string> AllRegisters()
            {
                return new List<string>
                {
                    typeof(ExitRoomNotice).ToString(),
                    typeof(EnterRoomNotice).ToString()
                };
            }
        }

        /// <summary>
        /// Per-broadcast state created by _startLiveStream.
        /// </summary>
        private class LiveInfo
        {
            public BeginLiveRsp tBeginLiveRsp { get; set; }
            public GetLivingInfoRsp tGetLiveInfoRsp { get; set; }
        }
    }
}
