/*
 * Runs a cloud-game session inside an audio room. It opens a websocket channel to the game proxy
 * and logs in, then performs a hello handshake with retries. After the handshake it starts
 * heartbeats, delay pings and video playback through the player proxy. ControlGame or ResumeGame
 * calls ConnectChannel; channel events then drive _onChannelConnected, _sendUserLogin and
 * _sendHelloMessage, and the StreamReadyNotify push starts the player. The room owner also grants
 * and recycles control for members, who are kept in _currentPlayerInfo, and broadcasts room info
 * every 3 s. State is shared through a state machine, GameViewModel and GamePlayerProxy, all
 * looked up through _queryInterface, and through several System.Timers timers whose Elapsed
 * handlers run on thread-pool threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Timers;
using System.Windows;
using ZENTERIX;
using PeldaVo.Base;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using CYLANIA;
using Zenterix.CloudGame.Component;
using Zenterix.CloudGame.CustomTaf;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Module.Game;
using Zenterix.CloudGame.Module.GamePlayer;
using Zenterix.CloudGame.Remote;
using Zenterix.CloudGame.Taf;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel.Model;
using Wup;
using Wup.Jce;
using Timer = System.Timers.Timer;

namespace Zenterix.CloudGame.ViewModel
{
    /// <summary>
    /// Also acts as an IComponent, so room traffic from the host reaches it through ServerPush and
    /// BusinessPush, and other components find it by its type name.
    /// </summary>
    internal class GamePlayViewModel : ViewModelBase, IComponent
    {
        /// <summary>
        /// View the player proxy attaches the video stream to; GetHostView returns it unchanged.
        /// </summary>
        private readonly FrameworkElement _host;
        private readonly FnQueryInterface _pFnQueryInterface;
        /// <summary>
        /// Signal-server heartbeat. Its interval is set only in _startSignalHeartBeat, from
        /// iHeartBeatInterval in seconds.
        /// </summary>
        private readonly Timer _signalHeartTimer = new Timer();
        /// <summary>
        /// Proxy heartbeat every 50 s. It starts once the userlogin reply arrives and sends
        /// heartbeat packets tagged lId 1.
        /// </summary>
        private readonly Timer _proxyHeartTimer = new Timer(50000);
        /// <summary>
        /// Cloud heartbeat every 10 s. It starts after a successful hello and sends packets tagged
        /// lId 2.
        /// </summary>
        private readonly Timer _cloudHeartTimer = new Timer(10000);

        /// <summary>
        /// Resends the hello every 200 ms until a matching echo arrives or the retry count passes
        /// 50.
        /// </summary>
        private readonly Timer _retryHelloTimer = new Timer(200);
        /// <summary>
        /// Sends a ping every 3 s once the handshake has succeeded.
        /// </summary>
        private readonly Timer _newDelayStaticsTimer = new Timer(3000);

        /// <summary>
        /// Owner-only timer that calls _updateRoomInfo every 3 s while the game is Running.
        /// </summary>
        private readonly Timer _broadcastRoomInfoTimer = new Timer(3000);

        //游戏信息
        private readonly ConcurrentDictionary<long, PlayerInfo> _currentPlayerInfo =
            new ConcurrentDictionary<long, PlayerInfo>();

        /// <summary>
        /// Subscribes only to ExitRoomNotice, which is the single type listed in
        /// MsgBusImpl.AllRegisters.
        /// </summary>
        private readonly GamePlayViewModel.MsgBusImpl _msgBus = new GamePlayViewModel.MsgBusImpl();
        /// <summary>
        /// The three info objects come from SetInfo or ResumeGame and are read by nearly every
        /// send. They must be set before ControlGame, ApplyUser or any heartbeat runs.
        /// </summary>
        private GameExtraInfo _gameExtraInfo;

        private GameRunInfo _gameRunInfo;
        private GameShowInfo _gameShowInfo;


        //Channel
        private Module.Game.Channel _channel;
        /// <summary>
        /// Counts hello resends since the last reset. It is cleared by StopGame and
        /// ResetHelloStatus.
        /// </summary>
        private int _retryHelloCount;
        /// <summary>
        /// Set once the hello echo matches. After that, later hello replies and retry ticks are
        /// ignored.
        /// </summary>
        private bool _bRecvHello;
        /// <summary>
        /// Set by ResumeGame and cleared by ExitGame. When set, the owner starts the player right
        /// after login instead of waiting for StreamReadyNotify.
        /// </summary>
        private bool _isResume;

        private string _processContent = null;
        /// <summary>
        /// Progress text shown while loading. ControlGame and _onCloudGameStreamReady set it; Set
        /// is given the property name so bindings can see the change.
        /// </summary>
        public string ProcessContent
        {
            get { return _processContent; }
            set { Set(nameof(ProcessContent), ref _processContent, value); }
        }

        /// <summary>
        ///     游戏视图模型
        /// </summary>
        /// <param name="host">用于显示视频流的宿主</param>
        /// <param name="fn"></param>
        internal GamePlayViewModel(FrameworkElement host, FnQueryInterface fn)
        {
            this._host = host;
            this._pFnQueryInterface = fn;
            // The receive callback is assigned before RegiserMsg, so a message that arrives right
            // after registering already has a handler.
            this._msgBus.InvokeBusRecv = this._onMsgBusRecv;
            this._msgBus.RegiserMsg();


            // These three timers have their handlers attached once, here. The signal and cloud
            // heartbeats attach theirs in each start call instead.
            this._retryHelloTimer.Elapsed += this._onRetryHelloElapsed;
            this._newDelayStaticsTimer.Elapsed += this._onNewDelayStaticsTimerElapsed;
            this._broadcastRoomInfoTimer.Elapsed += this._onBroadcastRoomInfoTimerElapsed;
        }

        /// <summary>
        ///     设置游戏信息
        /// </summary>
        /// <param name="gameShowInfo"></param>
        /// <param name="gameRunInfo"></param>
        /// <param name="gameExtraInfo"></param>
        internal void SetInfo(GameShowInfo gameShowInfo, GameRunInfo gameRunInfo, GameExtraInfo gameExtraInfo)
        {
            // Stores references only; nothing is validated here.
            this._gameExtraInfo = gameExtraInfo;
            this._gameRunInfo = gameRunInfo;
            this._gameShowInfo = gameShowInfo;
        }

        /// <summary>
        ///     房主为user授权，使其拥有游戏控制权
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="nick"></param>
        /// <param name="avatar"></param>
        internal void ApplyUser(long uid, string nick, string avatar)
        {
            // Only the room owner can grant control; any other caller returns without replying.
            if (!RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                return;

            // TryAdd keeps the first entry for a uid. A repeat apply leaves the stored nick and
            // avatar unchanged, but a reply is still sent.
            this._currentPlayerInfo.TryAdd(uid, new PlayerInfo
            {
                lUid = uid,
                sNick = nick,
                sAvatar = avatar,
                ePlayerType = PlayerType.Audience
            });
            //回复授权消息
            GameApplyRsp rsp = new GameApplyRsp
            {
                sAppCommonData = UserService.Instance.AppCommonData(),
                GameRoomId = this._gameRunInfo.RoomId,
                SessionId = this._gameRunInfo.SessionId,
                ServerIp = this._gameRunInfo.ServerIp,
                ServerPort = this._gameRunInfo.ServerPort,
                AppId = this._gameRunInfo.AppId,
                iMouseType = this._gameRunInfo.iMouseType,
                iHeartBeatInterval = this._gameRunInfo.iHeartBeatInterval,
                lRunGameUid = UserService.Instance.UserId().lUid
            };
            // The reply gives the member the same room, session, server address and app id, so the
            // member's channel joins the owner's running session.
            CloudGameCommonHelper.Unicast(uid, ECloudGameBaseProtocol.ECLOUDGAME_GameApplyResponse, rsp.RespToBytes().ToList());
            LogHelper.LogInfo($"apply game request uid:{uid}");
            AudioRoomCloudRC welritoRc = new AudioRoomCloudRC
            {
                uid = $"{uid}",
                game_id = this._gameShowInfo.sGameId ?? "",
                game_platform = "PC"
            };

            // Reports the grant as a click event with the member uid and game id; an unset game id
            // is sent as an empty string.
            WelritoReport.SendWithParams("usr/click/game-control/frequency", welritoRc, "房主同意观众游戏");
        }

        /// <summary>
        ///      房主收回/观众收到收回 其他人游戏控制权, 并且通知相关游戏成员
        /// </summary>
        /// <param name="opt"></param>
        internal void RecycleUser(RecycleControl opt)
        {
            // Only the owner recycles control, and only while the state machine is Running.
            if (!this.IsLocalRoomOwner())
                return;
            if (!this._getStateMachine().IsCurrentState(GameState.Running))
            {
                LogHelper.LogError("recycle user on error game state.");
                return;
            }

            // If the uid was never granted control, or was already removed, the owner sees an
            // error dialog on the UI thread and nothing is sent to the member.
            if (!this._currentPlayerInfo.TryRemove(opt.lUid, out PlayerInfo info))
            {
                LogHelper.LogError($"remove player failed uid==>{opt.lUid}");
                Helper.InvokeOnUIAsync(() =>
                {
                    MessageBoxVM.Instance.ShowMsgBox(new MsgBoxOption
                    {
                        TitleText = "错误",
                        MsgText = $"当前用户\"{opt.lUid}\"不存在控制权列表中",
                        CancelVisible = false
                    });
                });

                return;
            }

            LogHelper.LogInfo($"recycle user control ==>{opt.lUid}");
            // Forwards the same RecycleControl pack to the member. That member's _onRecycleControl
            // checks that lUid matches its own id.
            CloudGameCommonHelper.Unicast(opt.lUid, ECloudGameBaseProtocol.ECLOUDGAME_RecycleControl, opt.RespToBytes().ToList());
            GameViewModel gvm = this._getGameViewModel();
            //回复观众游戏控制权
            if (opt.eFrom == RecycleFrom.RecycleDefault && gvm.ControlState == GameControlState.NoControl)
            {
                gvm.ControlState = GameControlState.OwnedControl;
                MessageBoxVM.Instance.ShowMsgBox(new MsgBoxOption { MsgText = "您重新获得控制权", CancelVisible = false });
            }
        }

        internal bool IsLocalRoomOwner()
        {
            // Compares the local user id with the room owner. Many paths branch on this, so the
            // role is read again at every call.
            return RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid);
        }

        /// <summary>
        ///     此方法用来停止游戏
        /// </summary>
        internal void StopGame(bool bExitRoom = false)
        {
            try
            {
                // The two roles stop differently. The owner ends the whole cloud session, while a
                // member only gives up control and keeps watching.
                GamePlayerProxy proxy = this._getGamePlayerProxy();
                if (this.IsLocalRoomOwner())
                {
                    // Owner path: detach the view and run the full ExitGame teardown, then forget
                    // every granted member.
                    proxy.RunningType = GamePlayerProxy.RunType.TypeNone;
                    proxy.DetachView();
                    this.ExitGame();
                    this._currentPlayerInfo.Clear();
                }
                else
                {
                    // Member path: the proxy stays in TypeGame rather than TypeNone, and the owner
                    // is told through MemberStopGame so it can take control back.
                    proxy.RunningType = GamePlayerProxy.RunType.TypeGame;
                    GameViewModel vm = this._getGameViewModel();
                    vm.ControlState = GameControlState.NoControl;
                    CloudGameCommonHelper.Unicast(RoomService.Instance.lOwnerUid, ECloudGameBaseProtocol.ECLOUDGAME_MemberStopGameNotice,
                        new MemberStopGame
                        {
                            lUid = UserService.Instance.UserId().lUid,
                            Dummy = 0
                        }.RespToBytes().ToList());

                    // Walks the state machine Stopping, then Stopped, then Ready, so a later
                    // ControlGame on this member can start a fresh connection.
                    this._getStateMachine().SwitchState(GameState.Stopping);
                    this._getStateMachine().SwitchState(GameState.Stopped);
                    this._getStateMachine().SwitchState(GameState.Ready);
                    TitleViewModel tvm = this._queryInterface(typeof(TitleViewModel).ToString()) as TitleViewModel;
                    tvm?.RecycleControl();
                    ResetHelloStatus();
                }

                // Both roles clear the handshake state and the message bus cache, so the next
                // session starts its hello from zero. Exceptions are only logged.
                this._bRecvHello = false;
                this._retryHelloCount = 0;
                this._msgBus.ClearCache();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        ///     此方法用来退出游戏
        /// </summary>
        internal void ExitGame()
        {
            // Stopping is entered first. The timers are stopped before _closeChannel nulls
            // _channel, because their handlers send through _channel directly.
            this._getStateMachine().SwitchState(GameState.Stopping);

            this._stopDelayStaticsTimer();
            this._stopSignalHeartBeat();
            this._stopCloudHeartTimer();
            this._stopBroadcastRoomInfo();
            this._proxyHeartTimer.Stop();
            this._retryHelloTimer.Stop();
            this._closeChannel();

            // Owner-only inside. With broadcast true, members get StopGameNotice and return to the
            // audience view. The method is async void, so this line returns at its first await and
            // Stopped is set before the server replies.
            this._stopGameRequest(true);

            this._getStateMachine().SwitchState(GameState.Stopped);
            // Closes playback, returns the UI to the game list and clears the resume flag for the
            // next start.
            this._getGamePlayerProxy().ClosePlayer();
            this._getGameViewModel().SwitchMode(GameMode.Mode_List);
            this._isResume = false;
        }

        /// <summary>
        /// Request and response form; rspAct receives the raw reply bytes. It does nothing while no
        /// channel exists, and exceptions are logged instead of thrown.
        /// </summary>
        internal void SendProtocolPack(ProtocolId reqProtocolId, ProtocolId rspProtocolId, JceStruct pack, Action<byte[]> rspAct)
        {
            try
            {
                this._channel?.SendProtocolPack(reqProtocolId, rspProtocolId, pack, rspAct);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Wraps raw bytes in a ProtocolPacket and sends it as a control command with an empty
        /// token.
        /// </summary>
        internal void SendProtocolPack(ProtocolId protocolId, byte[] bytes)
        {
            try
            {
                this._channel?.SendCommand("control","",new ProtocolPacket
                {
                    protocolId = (int)protocolId,
                    packetBytes = bytes.ToList()
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Passes a command straight through to the channel when one exists. Exceptions are logged.
        /// </summary>
        internal void SendCommand(string command, string token, byte[] packet)
        {
            try
            {
                this._channel?.SendCommand(command, token, packet);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        ///     开始游戏
        /// </summary>
        internal void ControlGame()
        {
            // Valid only after the state machine has been moved to Connecting, as ResumeGame does;
            // in any other state this returns without changing anything.
            if (!this._getStateMachine().IsCurrentState(GameState.Connecting))
            {
                LogHelper.LogError("error game state.");
                return;
            }
            this.ProcessContent = "开始加载游戏...";
            // The owner always connects. A member connects only when its ControlState equals the
            // enum's zero value; otherwise only the progress text changes.
            if(this.IsLocalRoomOwner() || this._getGameViewModel().ControlState == 0)
                this.ConnectChannel();
        }

        internal void ConnectChannel()
        {
            // Closing first detaches the old channel's events before a new channel is made. The
            // signal heartbeat starts right away and does not wait for the connect result.
            this._closeChannel();
            this._createChannel();
            this._connectChannel();
            this._startSignalHeartBeat();
        }

        #region CGGameMessageBus

        /// <summary>
        ///     游戏消息处理
        /// </summary>
        /// <param name="jce"></param>
        /// <param name="msgBus"></param>
        private void _onMsgBusRecv(JceStruct jce, IMsgBus msgBus)
        {
            // Bus messages may arrive off the UI thread, so handling is posted there. Anything
            // received outside Play mode is ignored.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (this._getGameViewModel().CurrentMode() != GameMode.Mode_Play)
                    {
                        LogHelper.LogInfo("current mode is not play.");
                        return;
                    }

                    // Matches by type-name string, the same string MsgBusImpl registers. Leaving
                    // the room tears the session down like ExitGame but keeps the current UI mode
                    // and player.
                    if (jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
                    {
                        if (this._getGamePlayerProxy().RunningType == GamePlayerProxy.RunType.TypeGaming ||
                            this._getGamePlayerProxy().RunningType == GamePlayerProxy.RunType.TypeGame)
                        {
                            this._getGamePlayerProxy().DetachView();
                            this._getGamePlayerProxy().RunningType = GamePlayerProxy.RunType.TypeNone;
                        }

                        this._getStateMachine().SwitchState(GameState.Stopping);
                        this._stopDelayStaticsTimer();
                        this._stopSignalHeartBeat();
                        this._stopCloudHeartTimer();
                        this._stopBroadcastRoomInfo();
                        this._proxyHeartTimer.Stop();
                        this._retryHelloTimer.Stop();
                        this._closeChannel();
                        this._stopGameRequest(true);
                        this._getStateMachine().SwitchState(GameState.Stopped);
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }

        #endregion

        #region CgClientMessageBus

        private void _onChannelDisconnected(bool bNormal)
        {
            // Disconnected is recorded in every case. bNormal marks a close made by this side, so
            // no reconnect follows.
            this._getStateMachine().SwitchState(GameState.Disconnected);
            if (bNormal)
                //means active close
                return;
            // A reconnect is tried only if the state machine accepts Reconnecting. It reuses the
            // same channel object, so its event handlers stay attached.
            if (!this._getStateMachine().SwitchState(GameState.Reconnecting))
                return;
            this._connectChannel();
        }

        private void _onChannelConnected()
        {
            // A reconnect only marks Reconnected. There is no new login or hello, so the existing
            // session and its timers carry on.
            if (this._getStateMachine().IsCurrentState(GameState.Reconnecting))
            {
                this._getStateMachine().SwitchState(GameState.Reconnected);
                return;
            }

            this._getStateMachine().SwitchState(GameState.Connected);

            // The owner logs in and normally waits for StreamReadyNotify. On resume the player
            // starts at once, because the stream is already running.
            if (this.IsLocalRoomOwner())
            {
                this._sendUserLogin();
                if (this._isResume)
                {
                    LogHelper.LogInfo("Resume Game Success!");
                    //resume the game early before got the ready
                    this._onCloudGameStreamReady(null);
                }
            }
            else
            {
                // A member joins a session that is already running. After login it goes straight
                // to Running and starts the player without waiting for a stream-ready push.
                this._sendUserLogin();
                this._getStateMachine().SwitchState(GameState.Running);
                Helper.InvokeOnUIAsync(() =>
                {
                    this._getGamePlayerProxy().RunningType = GamePlayerProxy.RunType.TypeGaming;
                    this._getGamePlayerProxy().AttachView(this._host);
                    this._getGamePlayerProxy().StartPlayer(UserService.Instance.UserId().lUid,
                        this._gameRunInfo.SessionId, this._gameRunInfo.RoomId, this._gameRunInfo.AppId,
                        this._gameRunInfo.iMouseType, (int)EStreamType.EStreamType_AV,
                        (int)EMicEPos.EMicEPos_Up, $"{this._gameShowInfo?.iGameType}", this._gameShowInfo?.sGameId);
                });
                // For members the timestamp timer starts here. The owner starts it inside
                // _onCloudGameStreamReady.
                this._getGamePlayerProxy().StartTsInfoTimer();
            }
        }

        private void _onChannelConnectFailed()
        {
            // Logs the proxy address that failed, then offers only an exit.
            LogHelper.LogError($"Proxy server connect failed => {this._gameRunInfo.ServerIp}");

            MsgBoxOption msgBox = new MsgBoxOption
            {
                TitleText = "启动失败",
                MsgText = "服务器连接失败",
                OkContent = "退出游戏",
                CancelVisible = false,
                Act = bIsOk =>
                {
                    this._getStateMachine().SwitchState(GameState.Stopping);
                    this._stopSignalHeartBeat();
                    this._stopCloudHeartTimer();
                    this._stopDelayStaticsTimer();
                    this._stopBroadcastRoomInfo();
                    this._proxyHeartTimer.Stop();
                    this._retryHelloTimer.Stop();
                    this._closeChannel();
                    this._stopGameRequest();
                    this._getStateMachine().SwitchState(GameState.Stopped);
                }
            };
            MessageBoxVM.Instance.ShowMsgBox(msgBox);
        }

        /// <summary>
        /// bytes is not read; it is null when called for a resume. Running is set first, then the
        /// view attach and player start are posted to the UI thread.
        /// </summary>
        private void _onCloudGameStreamReady(byte[] bytes)
        {
            ProcessContent = "正在启动游戏中...";
            this._getStateMachine().SwitchState(GameState.Running);
            Helper.InvokeOnUIAsync(() =>
            {
                this._getGamePlayerProxy().RunningType = GamePlayerProxy.RunType.TypeGaming;
                this._getGamePlayerProxy().AttachView(this._host);
                // Starts the audio-video stream for the local user in the owner's session, using
                // the app id and mouse type from _gameRunInfo.
                this._getGamePlayerProxy().StartPlayer(UserService.Instance.UserId().lUid, this._gameRunInfo.SessionId,
                    this._gameRunInfo.RoomId,
                    this._gameRunInfo.AppId, this._gameRunInfo.iMouseType, (int)EStreamType.EStreamType_AV,
                    (int)EMicEPos.EMicEPos_Up, $"{this._gameShowInfo?.iGameType}", this._gameShowInfo?.sGameId);
                this._getGamePlayerProxy().StartTsInfoTimer();
                // Only the owner starts the periodic room-info broadcast once the game is playing.
                if(this.IsLocalRoomOwner())
                    this._startBroadcastRoomInfo();
            });
        }

        private void _onCloudCursorEvent(byte[] bytes)
        {
            try
            {
                // Decodes the cursor push and passes it to the proxy's cursor callback, if one is
                // set. Decode errors go to the console only.
                CloudCursorData pack = WupHelper.ByteToResp<CloudCursorData>(bytes);
                this._getGamePlayerProxy().UpdateCursorAct?.Invoke(pack);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void _onHandleGameEventNotice(byte[] bytes)
        {
            CloudGamingEvent pack = WupHelper.ByteToResp<CloudGamingEvent>(bytes);

            //null pack
            if (pack == null)
            {
                LogHelper.LogError("pack is null.");
                return;
            }

            // An event where ev and code are both 0 shows the not-purchased dialog. The dialog's
            // action is empty, so the session is not stopped here. Every event is logged
            // afterwards.
            if (pack.ev == 0 && pack.code == 0)
            {
                MessageBoxVM.Instance.ShowMsgBox(new MsgBoxOption
                {
                    TitleText = "启动失败",
                    MsgText = "您的帐号未购买此游戏，请购买后再启动",
                    OkContent = "退出游戏",
                    Act = bIsOk =>
                    {
                    }
                });
            }

            LogHelper.LogInfo($"GAMING_EVENT Notice: event_id=>{pack.ev}, event_code=>{pack.code}");
        }

        private void _updateRoomInfo()
        {
            // Runs only for the owner and only while Running, so the timer sends nothing during
            // connect or teardown.
            if (!this.IsLocalRoomOwner())
                return;
            if (!this._getStateMachine().IsCurrentState(GameState.Running))
                return;
            // vInfos always begins with the owner as PlayerType.Owner, followed by every granted
            // member. For example, two granted members give three entries.
            UpdateRoomInfo updateRoomInfo = new UpdateRoomInfo
            {
                tGameShowInfo = this._gameShowInfo,
                tGameRunInfo = this._gameRunInfo,
                tGameExtraInfo = this._gameExtraInfo,
                vInfos = new List<PlayerInfo>
                {
                    new PlayerInfo
                    {
                        lUid = RoomService.Instance.lOwnerUid,
                        sNick = RoomService.Instance.sOwnerNick,
                        sAvatar = RoomService.Instance.sOwnerAvatarUri,
                        ePlayerType = PlayerType.Owner
                    }
                }
            };
            updateRoomInfo.vInfos.AddRange(this._currentPlayerInfo.Values);
            CloudGameCommonHelper.Broadcast(ECloudGameBaseProtocol.ECLOUDGAME_UpdateRoomInfoEx, updateRoomInfo.RespToBytes().ToList());
        }

        /// <summary>
        ///     发送登录消息：Login
        /// </summary>
        private void _sendUserLogin()
        {
            LogHelper.LogInfo("Start User Login! roomId=>" + this._gameRunInfo.RoomId);
            UserLogin userLoginPack = new UserLogin
            {
                sRoomId = this._gameRunInfo.RoomId
            };
            // Each step waits for the one before it. The login reply triggers the hello, and the
            // proxy heartbeat starts in the same callback.
            this._channel.SendCommand("userlogin", "", userLoginPack, "userlogin", packet =>
            {
                LogHelper.LogInfo("User Login Finished. Send Hello Message & Start Heartbeat!");

                this._sendHelloMessage();

                //send heart beat
                this._proxyHeartTimer.AutoReset = true;
                // Removing the handler before adding it keeps exactly one handler attached when
                // login runs more than once.
                this._proxyHeartTimer.Elapsed -= this._onProxyTimerElapsed;
                this._proxyHeartTimer.Elapsed += this._onProxyTimerElapsed;
                this._proxyHeartTimer.Start();
            });
        }

        /// <summary>
        ///     发送握手消息
        /// </summary>
        private void _sendHelloMessage()
        {
            // The retry timer starts before the send, so a lost request or reply is covered by a
            // resend 200 ms later.
            this._retryHelloTimer.AutoReset = true;
            this._retryHelloTimer.Start();

            LogHelper.LogInfo("send hello!");
            // The reply must echo this same Content value for the handshake to count.
            int packContent = 666;
            ClientHelloRequest hello = new ClientHelloRequest
            {
                Content = packContent
            };

            // Every resend registers its own callback, so several replies can arrive. The
            // _bRecvHello check makes only the first matching one continue.
            this._channel.SendProtocolPack(ProtocolId.Request, ProtocolId.RequestResponse, hello, bytes =>
            {
                if (this._bRecvHello)
                    return;

                ClientHelloRequest pack = bytes.ByteToResp<ClientHelloRequest>();
                bool bRes = pack.Content == packContent;
                LogHelper.LogInfo($"Client Hello Request result =>{bRes}");

                if (!bRes)
                    return;

                this._bRecvHello = true;

                this._retryHelloTimer.Stop();
                //send resolution
                LogHelper.LogInfo("Send Stream Encode Params & Start Net Delay Inspect.");
                // Sent once per successful handshake. The reply goes to the proxy's
                // OnChangeAvCodeRes, and then the cloud heartbeat and ping timers start.
                this._sendStreamEncodeParams(StreamEncodeHelper.CreateAVCodec(false, 10000000, 2));
                //start cloud heart timer
                this._startCloudHeartTimer();

                //new static delay
                this._newDelayStaticsTimer.AutoReset = true;
                this._newDelayStaticsTimer.Start();
            });
        }

        /// <summary>
        /// async void: callers cannot await it, and the catch keeps any exception from escaping
        /// onto the caller's context. Non-owners return at once.
        /// </summary>
        private async void _stopGameRequest(bool broadcast = false)
        {
            try
            {
                if (!this.IsLocalRoomOwner())
                    return;
                StopCloudGameReq req = new StopCloudGameReq
                {
                    tId = UserService.Instance.UserId(),
                    sRoomId = this._gameRunInfo.RoomId
                };
                FuncResult<StopCloudGameRsp> rsp = await cloudgameui.stopCloudGameAsync(req);
                // A failed call is only logged. With broadcast set, StopGameNotice is still sent
                // to members after a failure.
                LogHelper.LogInfo(rsp.iSuccess == TupState.TUP_SUCCESS
                    ? $"stop cloud game room-id==>{req.sRoomId}; message ==>{rsp.rsp?.sMessage}"
                    : "stop game net failed!");
                if (broadcast)
                    CloudGameCommonHelper.Broadcast(ECloudGameBaseProtocol.ECLOUDGAME_StopGameNotice, new StopCloudGame
                    {
                        sGameId = this._gameShowInfo.sGameId
                    }.RespToBytes().ToList());
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// These three lookups search by full type name on every call. A component that is not
        /// registered gives null.
        /// </summary>
        private GameViewModel _getGameViewModel()
        {
            return this._queryInterface(typeof(GameViewModel).ToString()) as GameViewModel;
        }

        private GamePlayerProxy _getGamePlayerProxy()
        {
            return this._queryInterface(typeof(GamePlayerProxy).ToString()) as GamePlayerProxy;
        }

        private StateMachine _getStateMachine()
        {
            return this._queryInterface(typeof(StateMachine).ToString()) as StateMachine;
        }

        private void _closeChannel()
        {
            // Events are detached before Disconnect, so a disconnect event raised by this close
            // does not reach _onChannelDisconnected and start a reconnect. Afterwards the
            // null-conditional sends do nothing, but direct _channel calls would throw.
            if (this._channel == null)
                return;
            this._channel.DisconnectedEvent -= this._onChannelDisconnected;
            this._channel.ConnectedEvent -= this._onChannelConnected;
            this._channel.ConnectFailedEvent -= this._onChannelConnectFailed;
            this._channel.Disconnect();
            this._channel = null;
            LogHelper.LogInfo("close channel.");
        }

        private void _createChannel()
        {
            // A new Channel is created per connection. The stream-ready, cursor and gaming-event
            // pushes are registered on it before Connect is called.
            this._channel = new Module.Game.Channel();
            this._channel.DisconnectedEvent += this._onChannelDisconnected;
            this._channel.ConnectedEvent += this._onChannelConnected;
            this._channel.ConnectFailedEvent += this._onChannelConnectFailed;
            this._channel.AddProtocolPush(ProtocolId.StreamReadyNotify, this._onCloudGameStreamReady);
            this._channel.AddProtocolPush(ProtocolId.CLOUD_CURSOR_EVENT, this._onCloudCursorEvent);
            this._channel.AddProtocolPush(ProtocolId.GAMING_EVENT, this._onHandleGameEventNotice);
            LogHelper.LogInfo("create new channel.");
        }

        private void _connectChannel()
        {
            if (this._channel == null)
            {
                LogHelper.LogError("channel is null.");
                return;
            }

            // Uses a plain ws scheme built from ServerIp and ServerPort in _gameRunInfo.
            string server = $"ws://{this._gameRunInfo.ServerIp}:{this._gameRunInfo.ServerPort}";
            this._channel.Connect(server);
            LogHelper.LogInfo("connect channel==>" + server);
        }

        private void _startBroadcastRoomInfo()
        {
            // Stop followed by Start restarts the 3 s countdown even if the timer was already
            // running.
            this._broadcastRoomInfoTimer.Stop();
            this._broadcastRoomInfoTimer.Start();
            LogHelper.LogInfo("start broadcast room info.");
        }

        private void _stopBroadcastRoomInfo()
        {
            // Only the owner ever starts this timer, so for other users there is nothing to stop.
            if (!this.IsLocalRoomOwner())
                return;
            this._broadcastRoomInfoTimer.Stop();
            LogHelper.LogInfo("stop broadcast room info.");
        }

        private void _startSignalHeartBeat()
        {
            // iHeartBeatInterval is in seconds; 30 gives 30000 ms. A value of zero or less makes
            // the Interval setter throw ArgumentException. The handler is added here and removed
            // in _stopSignalHeartBeat, so starts and stops must be paired to avoid duplicate
            // beats.
            this._signalHeartTimer.Interval = this._gameRunInfo.iHeartBeatInterval * 1000;
            this._signalHeartTimer.AutoReset = true;
            this._signalHeartTimer.Elapsed += this._onSignalHeartTimerElapsed;
            this._signalHeartTimer.Start();
            LogHelper.LogInfo("start signal heart beat.");
        }

        private void _stopSignalHeartBeat()
        {
            this._signalHeartTimer.Elapsed -= this._onSignalHeartTimerElapsed;
            this._signalHeartTimer.Stop();
            LogHelper.LogInfo("stop signal heart beat.");
        }

        private void _startCloudHeartTimer()
        {
            // As with the signal timer, the handler is added on every start and removed on stop.
            this._cloudHeartTimer.AutoReset = true;
            this._cloudHeartTimer.Elapsed += this._onCloudHeartTimerElapsed;
            this._cloudHeartTimer.Start();
            LogHelper.LogInfo("start cloud heart timer.");
        }

        private void _stopCloudHeartTimer()
        {
            this._cloudHeartTimer.Elapsed -= this._onCloudHeartTimerElapsed;
            this._cloudHeartTimer.Stop();
            LogHelper.LogInfo("stop cloud heart timer.");
        }

        private void _stopDelayStaticsTimer()
        {
            this._newDelayStaticsTimer.Stop();
            LogHelper.LogInfo("stop delay statics timer.");
        }

        private void _sendStreamEncodeParams(CloudGameAVCodec codec)
        {
            LogHelper.LogInfo("Sending Stream Encode Params. param=>" + JsonSerializer.Serialize(codec));
            // Serializes the codec to JSON for the log only; the send uses the JCE struct.
            this._channel.SendProtocolPack(ProtocolId.EncodeParam, ProtocolId.EncodeParamResponse, codec,
                this._getGamePlayerProxy().OnChangeAvCodeRes);
        }

        private IComponent _queryInterface(string name)
        {
            // Checks this component first, which answers only to its own type name, then the
            // host's lookup function. It returns null if neither knows the name.
            return QueryInterface(name) ?? this._pFnQueryInterface?.Invoke(name);
        }

        private void _onMicPosUserLeaveRoom(long uid)
        {
            // Only the local user leaving matters here. It drops this user's control and closes
            // the player.
            if (UserService.Instance.UserId().lUid != uid)
                return;
            this._getGameViewModel().ControlState = GameControlState.NoControl;
            GamePlayerProxy d = this._getGamePlayerProxy();
            d.DetachView();
            d.ClosePlayer();
            d.RunningType = GamePlayerProxy.RunType.TypeNone;
            LogHelper.LogInfo("on mic pos user leave room.");
        }

        #endregion

        #region 定时器回调

        private void _onCloudHeartTimerElapsed(object sender, ElapsedEventArgs args)
        {
            // lId 2 separates cloud replies from proxy replies (lId 1). The delay is in ticks of
            // 100 ns, so dividing by 10000 gives milliseconds. A 1,500,000-tick round trip is 150
            // ms and gets logged; anything up to 100 ms is not.
            CloudGameHeartbeat heartBeat = new CloudGameHeartbeat
            {
                lId = 2,
                lTs = DateTime.Now.Ticks
            };
            this._channel.SendProtocolPack(ProtocolId.CommandHeartBeat, ProtocolId.CommandHeartBeatRes, heartBeat, bytes =>
            {
                CloudGameHeartbeat pack = bytes.ByteToResp<CloudGameHeartbeat>();
                if (pack.lId != 2)
                    return;
                long delay = DateTime.Now.Ticks - pack.lTs;
                if (delay / 10000 > 100)
                    LogHelper.LogInfo($"Cloud Server: Id=>{pack.lId}, Delay=>{delay / 10000}ms");
            });
        }

        /// <summary>
        /// Fires on a thread-pool thread and calls the signal service through cloudgameui. Failures
        /// are only logged, and a beat is not retried.
        /// </summary>
        private async void _onSignalHeartTimerElapsed(object sender, ElapsedEventArgs args)
        {
            CloudGameHeartBeatReq req = new CloudGameHeartBeatReq
            {
                tId = UserService.Instance.UserId(),
                sRoomId = this._gameRunInfo.RoomId
            };
            FuncResult<CloudGameHeartBeatRsp> funcRsp = await cloudgameui.cloudGameHeartBeatAsync(req);
            if (funcRsp.iSuccess != TupState.TUP_SUCCESS)
                LogHelper.LogInfo("Signal Heartbeat Failed!");
        }

        private void _onProxyTimerElapsed(object sender, ElapsedEventArgs args)
        {
            // Same round-trip measure as the cloud heartbeat, but sent as a heartbeat command to
            // the proxy and tagged lId 1.
            CloudGameHeartbeat pack = new CloudGameHeartbeat
            {
                lId = 1,
                lTs = DateTime.Now.Ticks
            };
            this._channel.SendCommand("heartbeat", "", pack, "heartbeat", packet =>
            {
                CloudGameHeartbeat recvHeart = packet.packetBytes.ToArray().ByteToResp<CloudGameHeartbeat>();
                if (recvHeart.lId != 1)
                    return;
                long delay = DateTime.Now.Ticks - recvHeart.lTs;
                if (delay / 10000 > 100)
                    LogHelper.LogInfo($"Proxy Server: Id=>{recvHeart.lId}, Delay=>{delay / 10000}ms");
            });
        }

        private void _onRetryHelloElapsed(object sender, ElapsedEventArgs args)
        {
            // A late tick after success just stops the timer.
            if (this._bRecvHello)
            {
                this._retryHelloTimer.Stop();
                return;
            }
            // Each tick counts once and resends. The failure dialog appears when the count exceeds
            // 50, on the 51st tick, about 10.2 s after the first send at 200 ms spacing.
            this._retryHelloCount += 1;
            //retry hello request
            this._sendHelloMessage();
            //stop retry hello timer
            if (this._retryHelloCount <= 50)
                return;
            this._retryHelloTimer.Stop();
            Helper.InvokeOnUIAsync(() =>
            {
                MsgBoxOption msgBox = new MsgBoxOption
                {
                    CancelVisible = false,
                    TitleText = "启动失败",
                    MsgText = "连接云端失败!",
                    Act = bIsOk =>
                    {
                        // Closing the dialog tears down the connection. The owner asks the server
                        // to stop without broadcasting; a member runs StopGame. Both then switch
                        // to Stopped.
                        this._getStateMachine().SwitchState(GameState.Stopping);
                        this._stopSignalHeartBeat();
                        this._stopCloudHeartTimer();
                        this._closeChannel();
                        this._proxyHeartTimer.Stop();
                        if (this.IsLocalRoomOwner())
                            this._stopGameRequest();
                        else
                            this.StopGame();

                        this._getStateMachine().SwitchState(GameState.Stopped);
                    }
                };
                MessageBoxVM.Instance.ShowMsgBox(msgBox);
            });
        }

        private void _onBroadcastRoomInfoTimerElapsed(object sender, ElapsedEventArgs args)
        {
            //广播房间信息
            this._updateRoomInfo();
        }

        private void _onNewDelayStaticsTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // lId takes the current millisecond field (0–999), and lClientSendTs takes the tick
            // count. The reply is decoded and discarded.
            CloudGamePing pingPack = new CloudGamePing
            {
                lId = DateTime.Now.Millisecond,
                lClientSendTs = DateTime.Now.Ticks
            };
            this._channel.SendCommand("ping", "", pingPack, "ping", packet =>
            {
                packet.packetBytes.ToArray().ByteToResp<CloudGamePing>();
            });
        }

        #endregion

        #region 音房服务器消息

        private void _onAudioRoomBasePush(byte[] bytes)
        {
            // The base push is decoded only to check for null; nothing else is done with it.
            AudioRoomBaseNotice pack = bytes.ByteToResp<AudioRoomBaseNotice>();
            if (pack == null)
            {
                LogHelper.LogError("room base push null.");
                return;
            }
        }

        private void _onAudioRoomCloudGamePush(byte[] bytes)
        {
            AudioRoomBaseNotice pack = bytes.ByteToResp<AudioRoomBaseNotice>();
            if (pack == null)
            {
                LogHelper.LogError("room cloud game push null.");
                return;
            }

            // Routes the cloud-game sub-type to its handler. Sub-types not listed are ignored.
            switch ((AudioRoomCloudGameIUriType)pack.iUri)
            {
                case AudioRoomCloudGameIUriType.STOP_GAME_NOTICE:
                    this._onStopGameNotice(pack.vData.ToArray());
                    break;
                case AudioRoomCloudGameIUriType.MEMBER_STOP_GAME_NOTICE:
                    this._onMemberStopGameNotice(pack.vData.ToArray());
                    break;
                case AudioRoomCloudGameIUriType.GAME_CONTROL_RECYCLE:
                    this._onRecycleControl(pack.vData.ToArray());
                    break;
                case AudioRoomCloudGameIUriType.APPLY_GAME_RESPONSE:
                    this._onRequestGameApplyResponse(pack.vData.ToArray());
                    break;
            }
        }

        /// <summary>
        ///     房主停止游戏的时候，会发送这个消息
        ///     用于客户端收到该消息之后退出，回到游戏列表
        /// </summary>
        /// <param name="bytes"></param>
        private void _onStopGameNotice(byte[] bytes)
        {
            try
            {
                // Handlers in this region re-post themselves to the UI thread when called from
                // another thread, then run there.
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        this._onStopGameNotice(bytes);
                    });
                    return;
                }
                //计算机是房主的话，就直接退出。不再往下执行了
                if (this.IsLocalRoomOwner())
                {
                    return;
                }

                if (this._getGameViewModel().CurrentMode() != GameMode.Mode_Play)
                {
                    LogHelper.LogDebug("current mode is not play.");
                    return;
                }
                // A member leaves playback, resets the state machine back to Ready, loses control
                // and switches to the audience view.
                GameViewModel gvm = this._getGameViewModel();
                this._getGamePlayerProxy().RunningType = GamePlayerProxy.RunType.TypeNone;
                this._getGamePlayerProxy().DetachView();
                this._getGamePlayerProxy().ClosePlayer();
                this._getStateMachine().SwitchState(GameState.Stopping);
                this._getStateMachine().SwitchState(GameState.Stopped);
                this._getStateMachine().SwitchState(GameState.Ready);
                gvm.ControlState = GameControlState.NoControl;
                gvm.SwitchMode(GameMode.Mode_Audience);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void _onMemberStopGameNotice(byte[] bytes)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        this._onMemberStopGameNotice(bytes);
                    });
                    return;
                }

                if (this._getGameViewModel().CurrentMode() != GameMode.Mode_Play)
                {
                    LogHelper.LogDebug("current mode is not play.");
                    return;
                }

                //解析发送过来的数据
                MemberStopGame notice = WupHelper.ByteToResp<MemberStopGame>(bytes);
                if (notice == null)
                {
                    LogHelper.LogError("on member stop game notice is null.");
                    return;
                }

                //计算机不是房主，就直接退出，不再往下执行了
                if (!this.IsLocalRoomOwner())
                {
                    return;
                }

                // An unknown uid changes nothing. The owner regains control only if it currently
                // has none.
                if (!this._currentPlayerInfo.TryRemove(notice.lUid, out PlayerInfo _))
                    return;
                if (this._getGameViewModel().ControlState != GameControlState.NoControl)
                    return;
                this._getGameViewModel().ControlState = GameControlState.OwnedControl;
                MessageBoxVM.Instance.ShowMsgBox(new MsgBoxOption
                {
                    MsgText = "由于其它玩家主动退出游戏, 你重新获得控制权",
                    CancelVisible = false
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        //收回游戏控制权
        private void _onRecycleControl(byte[] bytes)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        this._onRecycleControl(bytes);
                    });
                    return;
                }

                //解析发送过来的数据
                RecycleControl recyclePack = WupHelper.ByteToResp<RecycleControl>(bytes);
                if (recyclePack == null)
                {
                    LogHelper.LogError("recycle option is invalid.");
                    return;
                }

                //计算机是房主，本操作无效，退出即可
                if (this.IsLocalRoomOwner())
                {
                    return;
                }

                LogHelper.LogInfo($"recycle control target uid:{recyclePack.lUid},local uid:{UserService.Instance.UserId().lUid}");
                if (recyclePack.lUid != UserService.Instance.UserId().lUid)
                {
                    LogHelper.LogError("recycle target uid is invalid.");
                    return;
                }
                // The member goes back to watching (TypeGame), with no control. The state resets
                // to Ready and the hello state is cleared for any later connect.
                this._getGamePlayerProxy().RunningType = GamePlayerProxy.RunType.TypeGame;
                this._getGameViewModel().ControlState = GameControlState.NoControl;
                this._getStateMachine().SwitchState(GameState.Stopping);
                this._getStateMachine().SwitchState(GameState.Stopped);
                this._getStateMachine().SwitchState(GameState.Ready);
                ResetHelloStatus();
                MessageBoxVM.Instance.ShowMsgBox(new MsgBoxOption()
                {
                    MsgText = "您的游戏控制权已经被房主收回",
                    CancelVisible = false,
                    Topmost = true
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void _onRequestGameApplyResponse(byte[] bytes)
        {
            try
            {
                // Only re-posts itself to the UI thread; no other action follows on either thread.
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        this._onRequestGameApplyResponse(bytes);
                    });
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }

        #endregion

        #region COMM消息

        private void _onJoinChatRoomNotice(byte[] bytes)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        this._onJoinChatRoomNotice(bytes);
                    });
                    return;
                }

                // Outside Play mode, joins are ignored.
                if (this._getGameViewModel().CurrentMode() != GameMode.Mode_Play)
                {
                    LogHelper.LogDebug("current mode is not play.");
                    return;
                }
                JoinChatRoomNotice pack = bytes.ByteToResp<JoinChatRoomNotice>();
                if (pack == null)
                {
                    LogHelper.LogError("join chat room notice is null.");
                    return;
                }

                // The owner broadcasts room info at once so the newcomer does not wait for the
                // next 3 s tick.
                if (!this.IsLocalRoomOwner())
                {
                    return;
                }
                this._updateRoomInfo();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void _onLeaveChatRoomNotice(byte[] bytes)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        this._onLeaveChatRoomNotice(bytes);
                    });
                    return;
                }
                LeaveChatRoomNotice pack = bytes.ByteToResp<LeaveChatRoomNotice>();
                if (pack == null)
                {
                    LogHelper.LogError("leave chat room notice is null.");
                    return;
                }
                // A non-owner checks whether the leaver is itself before any mode check.
                if (!this.IsLocalRoomOwner())
                {
                    this._onMicPosUserLeaveRoom(pack.lUid);
                    return;
                }

                if (this._getGameViewModel().CurrentMode() != GameMode.Mode_Play)
                {
                    LogHelper.LogDebug("current mode is not play.");
                    return;
                }
                // For the owner, a leaving member who held granted control is removed. Control
                // returns to the owner if it had none.
                if (!this._currentPlayerInfo.TryRemove(pack.lUid, out _))
                    return;
                if (this._getGameViewModel().ControlState != GameControlState.NoControl)
                    return;
                this._getGameViewModel().ControlState = GameControlState.OwnedControl;
                MessageBoxVM.Instance.ShowMsgBox(new MsgBoxOption { MsgText = "由于其它玩家主动退出游戏, 你重新获得控制权", CancelVisible = false });
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        #endregion

        #region MessageBus

        /// <summary>
        /// The registered type name must match the string comparison in _onMsgBusRecv, or the
        /// notice will not be handled.
        /// </summary>
        private class MsgBusImpl : BaseMsgBus
        {
            public override List<string> AllRegisters()
            {
                return new List<string>
                {
                    typeof(ExitRoomNotice).ToString()
                };
            }
        }

        #endregion

        #region interface IComponent impl

        /// <summary>
        /// param is ignored; this always returns the host given to the constructor.
        /// </summary>
        public FrameworkElement GetHostView(object param = null)
        {
            return this._host;
        }

        /// <summary>
        /// Answers only to its own full type name; any other name gives null.
        /// </summary>
        public IComponent QueryInterface(string name)
        {
            return name != typeof(GamePlayViewModel).ToString() ? null : this;
        }

        /// <summary>
        /// Chat-room joins and leaves are the only pushes handled; other iUri values are ignored.
        /// Exceptions are logged.
        /// </summary>
        public void ServerPush(CommChatRoomNotice notice)
        {
            try
            {
                switch ((AudioRoomIUriType)notice.iUri)
                {
                    case AudioRoomIUriType.AUDIO_ROOM_IURI_JOIN_CHATROOM:
                        this._onJoinChatRoomNotice(notice.vData.ToArray());
                        break;
                    case AudioRoomIUriType.AUDIO_ROOM_IURI_LEAVE_CHATROOM:
                        this._onLeaveChatRoomNotice(notice.vData.ToArray());
                        break;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Routes base and cloud-game room operations; other types are ignored.
        /// </summary>
        public void BusinessPush(ObroNiaClientCommNotice notice)
        {
            try
            {
                switch ((AudioRoomOpType)notice.iType)
                {
                    case AudioRoomOpType.AUDIO_ROOM_OP_RECEIVE_BASE:
                        this._onAudioRoomBasePush(notice.vData.ToArray());
                        break;
                    case AudioRoomOpType.AUDIO_ROOM_OP_CLOUD_GAME:
                        this._onAudioRoomCloudGamePush(notice.vData.ToArray());
                        break;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #endregion

        internal GameShowInfo GetGameShowInfo()
        {
            return this._gameShowInfo;
        }

        internal GameRunInfo GetGameRunInfo()
        {
            return this._gameRunInfo;
        }
        /// <summary>
        ///     重置握手
        /// </summary>
        internal void ResetHelloStatus()
        {
            // Clears the handshake so the next _sendHelloMessage starts again with zero retries.
            this._bRecvHello = false;
            this._retryHelloCount = 0;
        }

        /// <summary>
        ///     恢复游戏
        /// </summary>
        /// <param name="gameShowInfo"></param>
        /// <param name="gameRunInfo"></param>
        /// <param name="gameExtraInfo"></param>
        internal void ResumeGame(GameShowInfo gameShowInfo, GameRunInfo gameRunInfo, GameExtraInfo gameExtraInfo)
        {
            try
            {
                // The resume flag is set before the null check, so it stays set if this returns
                // early.
                this._isResume = true;
                if (gameShowInfo == null || gameRunInfo == null || gameExtraInfo == null)
                {
                    LogHelper.LogError("Resume game param is null!");
                    return;
                }

                this.SetInfo(gameShowInfo, gameRunInfo, gameExtraInfo);
                // Resuming needs the state machine to accept Connecting, which is the state
                // ControlGame requires.
                if (!this._getStateMachine().SwitchState(GameState.Connecting))
                {
                    LogHelper.LogError("Change Machine state error!");
                    return;
                }

                // Attaches the view and enters Play mode before connecting. Looking up its own
                // type name returns this instance, which then runs ControlGame.
                this._getGamePlayerProxy().AttachView(this._host);
                this._getGameViewModel().SwitchMode(GameMode.Mode_Play);
                (this._queryInterface(typeof(GamePlayViewModel).ToString()) as GamePlayViewModel)?.ControlGame();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
