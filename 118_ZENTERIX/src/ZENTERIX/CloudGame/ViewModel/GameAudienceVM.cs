/*
 * Handles the cloud game for a room member who is not the owner, from the audience side.
 * BusinessPush routes notices by iType to two decoders. Each decoder switches on iUri and passes
 * the inner payload to one handler. Each handler re-posts itself onto the UI thread, then uses the
 * three cached game info objects to drive the shared GamePlayerProxy, StateMachine, GameViewModel
 * mode switcher and GamePlayViewModel. Room-info updates fill that cache and an exit from the room
 * clears it. All four components are found by full type name through QueryInterface or the
 * injected lookup delegate. A room-info update must arrive before a mic-passed or start-game push
 * can start play, because those handlers stop while a cached info they need is null.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using PeldaVo.Base;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;

using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Communicate;

using PeldaVo.Base.Utility;


using Wup;
using WupJce = Wup.Jce;



using ZENTERIX;
using CYLANIA;

using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Component;
using Zenterix.CloudGame.CustomTaf;
using Zenterix.CloudGame.Module.GamePlayer;
using Zenterix.CloudGame.Module.Audience;

namespace Zenterix.CloudGame.ViewModel
{
    using BusObject = Wup.Jce.JceStruct;
    using AudioRoomBaseNotice = Zenterix.CloudGame.CustomTaf.AudioRoomBaseNotice;
    using GameShowInfo = Model.GameShowInfo;
    using GameRunInfo = Model.GameRunInfo;
    using GameExtraInfo = Model.GameExtraInfo;
    
    /// <summary>
    /// View model behind GameAudienceView. It implements IComponent so that sibling components can
    /// find it by its full type name.
    /// </summary>
    internal class GameAudienceVM : ViewModelBase, IComponent
    {
        /// <summary>
        /// The audience view. GetHostView returns it, and a room-info update attaches it to the
        /// player proxy when it starts a stream.
        /// </summary>
        private readonly GameAudienceView _host;//masterview
        /// <summary>
        /// Fallback lookup for other components. _queryInterface consults it only when this class's
        /// own QueryInterface returns null. If it is null, lookups of other components yield null.
        /// </summary>
        private readonly FnQueryInterface _pFnQueryInterface = null;

        /// <summary>
        /// Game descriptors from the latest room-info push. _onUpdateRoomInfo sets all three
        /// together, and an ExitRoomNotice nulls all three together.
        /// </summary>
        private GameShowInfo _gameShowInfo = null;
        private GameExtraInfo _gameExtraInfo = null;
        private GameRunInfo _gameRunInfo = null;

        /// <summary>
        /// Status text shown to the audience. It is written through the base class Set helper.
        /// </summary>
        private string _noticeContent;
        public string NoticeContent
        {
            get => _noticeContent;
            set => Set(nameof(NoticeContent), ref _noticeContent, value);
        }
        /// <summary>
        /// Bus subscriber whose registered list holds only ExitRoomNotice (see MsgBusImpl).
        /// </summary>
        private readonly MsgBusImpl _msgBus = new MsgBusImpl();
        internal GameAudienceVM(GameAudienceView host, FnQueryInterface fn)
        {
            _host = host;
            _pFnQueryInterface = fn;
            // The receive callback is wired before RegiserMsg, so the subscription has a handler
            // from the start.
            _msgBus.InvokeBusRecv = this._onBuscRecvMsg;
            this._msgBus.RegiserMsg();
            // Starting text asks the audience to wait for the owner to start the game. The stop
            // and exit paths restore the same text.
            NoticeContent = "请耐心等待房主开始游戏...";
        }

        /// <summary>
        /// Any failure while parsing the new visibility value is caught and logged rather than
        /// propagated to the WPF event.
        /// </summary>
        internal void OnHostViewVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            try
            {
                var visible = bool.Parse(args.NewValue.ToString() ?? "false");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #region Notice From Push
        /// <summary>
        /// Decodes an AudioRoomBaseNotice envelope and dispatches its vData payload by iUri.
        /// Mic-passed and mic-cancel notices go to their handlers; other URIs are ignored.
        /// </summary>
        private void _onAudioRoomBasePush(byte[] bytes)
        {
            var notice = WupHelper.ByteToResp<AudioRoomBaseNotice>(bytes);
            // A payload that does not decode is logged and dropped before the switch.
            if (notice == null)
            {
                LogHelper.LogError("audio room base notice is null.");
                return;
            }
            switch (notice.iUri)
            {
                case (int)ZENTERIX.AudioRoomBaseProtoCmd.EchatUserApplyMicPassed_Robot:
                    {
                        this._onUserApplyMicPassed(notice.vData.ToArray());
                        break;
                    }
                case (int)ZENTERIX.AudioRoomBaseProtoCmd.EchatUserCancelMicRes:
                    {
                        this._onUserMicCancelNotice(notice.vData.ToArray());
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Uses the same envelope type as the base push but carries cloud-game commands: the
        /// start-request response, the stop notice and the room-info update. Unknown URIs are
        /// dropped.
        /// </summary>
        private void _onAudioRoomCloudGamePush(byte[] bytes)
        {
            var notice = WupHelper.ByteToResp<AudioRoomBaseNotice>(bytes);
            if (notice == null)
            {
                LogHelper.LogError("audio room base notice is null.");
                return;
            }
            switch (notice.iUri)
            {
                case (int)ZENTERIX.AudioRoomBaseProtoCmd.CloudGameStartReq_Robot:
                    {
                        this._onRequestGameApplyResponse(notice.vData.ToArray());
                        break;
                    }
                case (int)ZENTERIX.AudioRoomBaseProtoCmd.CloudGameStopNotice_Robot:
                    {
                        this._onStopGameNotice(notice.vData.ToArray());
                        break;
                    }
                case (int)ZENTERIX.AudioRoomBaseProtoCmd.CloudGameUpdateRoomInfo_Robot:
                    {
                        this._onUpdateRoomInfo(notice.vData.ToArray());
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs when a mic application passes. If the passed user is the local user and the room is
        /// in audience mode, it switches the local player from the spectator stream to a
        /// controlling game session on the play view.
        /// </summary>
        private void _onUserApplyMicPassed(byte[] bytes)
        {
            try
            {
                // Off the UI thread, the same call with the same bytes is queued on the UI
                // dispatcher and this call returns. Every later step therefore runs on the UI
                // thread. The other handlers below use the same pattern.
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(delegate ()
                    {
                        _onUserApplyMicPassed(bytes);
                    });
                    return;
                }
                // Acts only in audience mode. In play mode the local user is already in the play
                // view.
                if (_getModeSwitcher().CurrentMode() != GameMode.Mode_Audience)
                {
                    LogHelper.LogInfo("current mode is not on audience.");
                    return;
                }
                var userInfo = WupHelper.ByteToResp<PeldaVo.Base.Protocal.Business.MicUserInfo>(bytes);
                if (userInfo == null)
                {
                    LogHelper.LogError("info is null.");
                    return;
                }
                // Mic notices cover any user, so notices for anyone but the local user are
                // ignored.
                if (userInfo.lUid != UserService.Instance.UserId().lUid)
                {
                    return;
                }
                // All three infos come from the last room-info update. Without them StartPlayer
                // has no session, room or game to join.
                if (_gameRunInfo == null || _gameExtraInfo == null || _gameShowInfo == null)
                {
                    LogHelper.LogError("game info is null.");
                    return;
                }
                // RoomId is passed to StartPlayer as the stream to join, so an empty value stops
                // here.
                if (string.IsNullOrEmpty(_gameRunInfo.RoomId))
                {
                    LogHelper.LogError("AV stream name is null or empty.");
                    return;
                }
                var proxy = _getGamePlayerProxy();
                // TypeGame or TypeGaming means a controlling session already exists, so no second
                // session is started.
                if (proxy.RunningType == GamePlayerProxy.RunType.TypeGame
                    || proxy.RunningType == GamePlayerProxy.RunType.TypeGaming)
                {
                    LogHelper.LogInfo("AV stream already in low delay mode.");
                    return;
                }

                #region state machine toggle
                // The Connecting transition is requested only when the machine is not already
                // there. A refused transition aborts before the player is touched.
                if (!_getStateMachine().IsCurrentState(GameState.Connecting))
                {
                    if (!_getStateMachine().SwitchState(GameState.Connecting))
                    {
                        LogHelper.LogError("Change Machine state error!");
                        return;
                    }
                }
                #endregion
                #region view property assign
                // Closes the current stream and moves rendering from the audience view to the play
                // view before the new session starts.
                proxy.ClosePlayer();
                var gamePlayViewModel = _getGamePlayViewModel();
                gamePlayViewModel.SetInfo(_gameShowInfo, _gameRunInfo, _gameExtraInfo);
                proxy.DetachView();
                proxy.AttachView(gamePlayViewModel.GetHostView());
                #endregion
                // RunningType is set before StartPlayer. Later handlers read it to tell audience,
                // game and gaming sessions apart.
                proxy.RunningType = GamePlayerProxy.RunType.TypeGame;
                // Starts with the mixed-player role and the grab control state. The user id is the
                // passed one, which equals the local id because of the check above.
                proxy.StartPlayer(userInfo.lUid,
                    _gameRunInfo.SessionId,
                    _gameRunInfo.RoomId,
                        _gameRunInfo.AppId,
                            _gameShowInfo.iMouseType,
                                (int)EPPGameRoleType.EPPRoleMixPlayer,
                                    (int)EGameControlState.EGameControlStateGrab,
                                        _gameShowInfo.iGameType.ToString(), _gameShowInfo.sGameId);


                // Switches the UI to play mode, then asks the play view model to take control.
                _getModeSwitcher().SwitchMode(GameMode.Mode_Play);
                _getGamePlayViewModel().ControlGame();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// Undoes a mic grant for the local non-owner user. It clears the proxy's running type and
        /// returns to audience mode. If control was owned, it also resets the control flags and
        /// walks the state machine back to Ready.
        /// </summary>
        private void _onUserMicCancelNotice(byte[] bytes)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(delegate ()
                    {
                        _onUserMicCancelNotice(bytes);
                    });
                    return;
                }
                var notice = WupHelper.ByteToResp<PeldaVo.Base.Protocal.Business.MicCancelledNotice>(bytes);
                if (notice == null)
                {
                    LogHelper.LogError("notice is null.");
                    return;
                }
                // As with mic-passed notices, only a notice for the local user is handled.
                if (notice.micUser.lUid != UserService.Instance.UserId().lUid)
                {
                    return;
                }
                // A cancel notice for the room owner is logged and ignored.
                if (_isRoomOwner())
                {
                    LogHelper.LogError("room owner could not be cancel mic.");
                    return;
                }
                var proxy = _getGamePlayerProxy();
                // Only a game or gaming session can be cancelled. An audience or idle proxy means
                // there is nothing to undo.
                if (proxy.RunningType != GamePlayerProxy.RunType.TypeGaming
                    && proxy.RunningType != GamePlayerProxy.RunType.TypeGame)
                {
                    LogHelper.LogError("error running type.");
                    return;
                }
                if (_gameRunInfo == null || _gameShowInfo == null)
                {
                    LogHelper.LogError("game info is null.");
                    return;
                }
                // Only the proxy's type tag and the UI mode change here; ClosePlayer is not called
                // on this path.
                proxy.RunningType = GamePlayerProxy.RunType.TypeNone;
                _getModeSwitcher().SwitchMode(GameMode.Mode_Audience);
                #region Control State Check
                // OwnedControl is set by _onRequestGameApplyResponse. Releasing it steps through
                // Stopping, Stopped and Ready in that order, the same sequence _onStopGameNotice
                // uses.
                if (_getModeSwitcher().ControlState == GameControlState.OwnedControl)
                {
                    _getModeSwitcher().ControlState = GameControlState.NoControl;
                    _getGamePlayViewModel().ResetHelloStatus();
                    _getStateMachine().SwitchState(GameState.Stopping);
                    _getStateMachine().SwitchState(GameState.Stopped);
                    _getStateMachine().SwitchState(GameState.Ready);
                }
                #endregion
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Caches pushed room info for audience members who are not the owner. If no stream is
        /// running, it asks whether the local user holds a mic and then starts either a controlling
        /// or a spectating stream on the audience view.
        /// </summary>
        private void _onUpdateRoomInfo(byte[] bytes)
        {
            if (!Helper.CheckMainAccess())
            {
                Helper.InvokeOnUIAsync(delegate ()
                {
                    this._onUpdateRoomInfo(bytes);
                });
                return;
            }
            // In play mode, or for the room owner, the update is ignored entirely, so the cached
            // infos are not refreshed.
            if (_getModeSwitcher().CurrentMode() != GameMode.Mode_Audience)
            {
                return;
            }

            if (_isRoomOwner())
            {
                return;
            }
            
            var update = WupHelper.ByteToResp<UpdateRoomInfo>(bytes);
            if (update == null)
            {
                LogHelper.LogError("update room info is null.");
                return;
            }
            // The cache is replaced even when a stream is already running, so later mic or start
            // pushes use the newest info.
            _gameRunInfo = update.tGameRunInfo;
            _gameShowInfo = update.tGameShowInfo;
            _gameExtraInfo = update.tGameExtraInfo;
            
            var proxy = _getGamePlayerProxy();
            // Any of these three session types means a stream is already up, so nothing is
            // restarted.
            if (proxy.RunningType == GamePlayerProxy.RunType.TypeGame
                || proxy.RunningType == GamePlayerProxy.RunType.TypeGaming
                || proxy.RunningType == GamePlayerProxy.RunType.TypeAudience)
            {
                return;
            }

            // Status text while the mic-user lookup runs.
            NoticeContent = "正在获取房间游戏信息...";

            // Asks the Member interface whether the local user is a mic user. Only a bool result
            // continues; any other result, including null, starts nothing.
            InterfaceService.Instance.InvokeInterface(
                "Member", "IsMicUser",
                new List<object>() { UserService.Instance.UserId().lUid },
                (error, res) =>
                {
                    if (res is bool isMicUser)
                    {
                        // The callback may arrive off the UI thread, so the player work is posted
                        // to the UI dispatcher. There the cached infos are checked again, because
                        // an ExitRoomNotice may have cleared them in the meantime.
                        Helper.InvokeOnUIAsync(delegate ()
                        {
                            if (_gameRunInfo == null || _gameShowInfo == null)
                            {
                                LogHelper.LogError("game info is null.");
                                return;
                            }
                            proxy.DetachView();
                            proxy.ClosePlayer();
                            proxy.AttachView(_host);
                            // Example: a mic user gets TypeGame with the grab control state; any
                            // other user gets TypeAudience with control state none.
                            proxy.RunningType = isMicUser ?
                                GamePlayerProxy.RunType.TypeGame : GamePlayerProxy.RunType.TypeAudience;
                            proxy.StartPlayer(
                                UserService.Instance.UserId().lUid,
                                _gameRunInfo.SessionId,
                                _gameRunInfo.RoomId,
                                _gameRunInfo.AppId,
                                _gameRunInfo.iMouseType,
                                (int)EPPGameRoleType.EPPRoleMixPlayer,
                                isMicUser ?
                                    (int)EGameControlState.EGameControlStateGrab : (int)EGameControlState.EGameControlStateNone,
                                _gameShowInfo.iGameType.ToString(),
                                _gameShowInfo.sGameId
                                );
                        });
                    }
                });
        }
        /// <summary>
        /// Handles the server's answer to a start-game request. Once the response decodes and all
        /// infos are cached, the local user takes owned control and the proxy moves to TypeGaming.
        /// </summary>
        private void _onRequestGameApplyResponse(byte[] bytes)
        {
            if (!Helper.CheckMainAccess())
            {
                Helper.InvokeOnUIAsync(delegate ()
                {
                    this._onRequestGameApplyResponse(bytes);
                });
                return;
            }
            var rsp = WupHelper.ByteToResp<Zenterix.CloudGame.CustomTaf.GameApplyRsp>(bytes);
            if (rsp == null)
            {
                LogHelper.LogError("game apply response is null.");
                return;
            }
            if (_gameRunInfo == null || _gameExtraInfo == null || _gameShowInfo == null)
            {
                LogHelper.LogError("game info is null.");
                return;
            }

            GamePlayerProxy gamePlayerProxy = _getGamePlayerProxy();
            // TypeGaming means control was already granted, so repeated responses stop here.
            if (gamePlayerProxy.RunningType == GamePlayerProxy.RunType.TypeGaming)
            {
                LogHelper.LogError("already in game!");
                return;
            }

            // The Connecting transition is requested without checking the current state first. A
            // refusal aborts before control is taken.
            if (!_getStateMachine().SwitchState(GameState.Connecting))
            {
                LogHelper.LogError("Change Machine state error!");
                return;
            }
            var gamePlayViewModel = _getGamePlayViewModel();
            gamePlayViewModel.SetInfo(_gameShowInfo, _gameRunInfo, _gameExtraInfo);
            GameViewModel modeSwitcher = _getModeSwitcher();
            // _onUserMicCancelNotice checks this OwnedControl value before it resets the state
            // machine.
            modeSwitcher.ControlState = GameControlState.OwnedControl;
            // From a spectating stream, the stream is closed and a new grab session starts on the
            // play view. From an existing game session (TypeGame, set by a mic pass or a mic-user
            // room update), the stream is kept and only the control channel is connected. Any
            // other type gets control state and the prompt but no stream change.
            if (gamePlayerProxy.RunningType == GamePlayerProxy.RunType.TypeAudience)
            {
                gamePlayerProxy.RunningType = GamePlayerProxy.RunType.TypeGaming;

                gamePlayerProxy.DetachView();
                gamePlayerProxy.ClosePlayer();
                gamePlayerProxy.AttachView(gamePlayViewModel.GetHostView());

                gamePlayerProxy.StartPlayer(UserService.Instance.UserId().lUid,
                    _gameRunInfo.SessionId,
                    _gameRunInfo.RoomId,
                        _gameRunInfo.AppId,
                            _gameRunInfo.iMouseType,
                                (int)EPPGameRoleType.EPPRoleMixPlayer,
                                    (int)EGameControlState.EGameControlStateGrab,
                                        _gameShowInfo.iGameType.ToString(), _gameShowInfo.sGameId);
                modeSwitcher.SwitchMode(GameMode.Mode_Play);
                gamePlayViewModel.ControlGame();


            }
            else if (gamePlayerProxy.RunningType == GamePlayerProxy.RunType.TypeGame)
            {
                gamePlayerProxy.RunningType = GamePlayerProxy.RunType.TypeGaming;
                gamePlayViewModel.ConnectChannel();
            }

            // The prompt appears on every path that passed the checks above, topmost and without a
            // cancel button.
            MessageBoxVM.Instance.ShowMsgBox(new MsgBoxOption()
            {
                MsgText = "您已经获得游戏控制权限, 可以玩游戏啦, 点击确定开始游戏",
                CancelVisible = false,
                ParentWnd = null,
                Topmost = true
            });
        }

        /// <summary>
        /// For audience non-owners, a stop notice tears down the stream, returns the state machine
        /// to Ready and restores the waiting text.
        /// </summary>
        private void _onStopGameNotice(byte[] bytes)
        {
            try
            {
                if (!Helper.CheckMainAccess())
                {
                    Helper.InvokeOnUIAsync(delegate ()
                    {
                        _onStopGameNotice(bytes);
                    });
                    return;
                }
                // Outside audience mode, or for the owner, the stop notice is ignored here.
                if (_getModeSwitcher().CurrentMode() != GameMode.Mode_Audience)
                {
                    return;
                }

                if (_isRoomOwner())
                {
                    return;
                }

                var proxy = _getGamePlayerProxy();
                proxy.RunningType = GamePlayerProxy.RunType.TypeNone;
               
                // The view is detached before the player is closed, matching the teardown order in
                // the exit handler.
                proxy.DetachView();
                proxy.ClosePlayer();

                // Walks Stopping, Stopped, Ready in order so the machine ends ready for the next
                // start.
                _getStateMachine().SwitchState(GameState.Stopping);
                _getStateMachine().SwitchState(GameState.Stopped);
                _getStateMachine().SwitchState(GameState.Ready);
                NoticeContent = "请耐心等待房主开始游戏...";
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Checks the local user's id against RoomService's owner check.
        /// </summary>
        private bool _isRoomOwner()
        {
            return RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid);
        }

        /// <summary>
        /// Resolves the proxy by full type name. The as cast yields null if no component answers
        /// that name or another type answers.
        /// </summary>
        private GamePlayerProxy _getGamePlayerProxy()
        {
            return _queryInterface(typeof(GamePlayerProxy).ToString()) as GamePlayerProxy;
        }

        private StateMachine _getStateMachine()
        {
            return _queryInterface(typeof(StateMachine).ToString()) as StateMachine;
        }

        /// <summary>
        /// Checks this instance first, which answers only its own type name, then falls back to the
        /// injected delegate. With no delegate, any other name yields null.
        /// </summary>
        private IComponent _queryInterface(string name)
        {
            return this.QueryInterface(name) ?? this._pFnQueryInterface?.Invoke(name);
        }

        private GameViewModel _getModeSwitcher()
        {
            return _queryInterface(typeof(GameViewModel).ToString()) as GameViewModel;
        }

        private GamePlayViewModel _getGamePlayViewModel()
        {
            return _queryInterface(typeof(GamePlayViewModel).ToString()) as GamePlayViewModel;
        }
        #endregion

        /// <summary>
        /// Answers only the exact string typeof(GameAudienceVM).ToString() produces. Any other
        /// name, including null, returns null.
        /// </summary>
        public IComponent QueryInterface(string name)
        {
            if (name != typeof(GameAudienceVM).ToString())
            {
                return null;
            }
            return this;
        }

        public FrameworkElement GetHostView(object param = null)
        {
            return _host;
        }

        public void ServerPush(CommChatRoomNotice notice)
        {
          
        }

        /// <summary>
        /// Routes business notices by iType: 0 goes to the base push decoder and 2 to the
        /// cloud-game decoder; other types are dropped. Exceptions thrown before a handler re-posts
        /// to the UI thread are logged here.
        /// </summary>
        public void BusinessPush(ZENTERIX.ObroNiaClientCommNotice notice)
        {
            try
            {
                switch (notice.iType)
                {
                    case 0:
                        {
                            this._onAudioRoomBasePush(notice.vData.ToArray());
                            break;
                        }
                    case 2:
                        {
                            this._onAudioRoomCloudGamePush(notice.vData.ToArray());
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Handles bus messages by comparing type names, and acts only on ExitRoomNotice. The
        /// cached infos and notice text are reset at once on the calling thread. Player teardown is
        /// posted to the UI thread and runs only if the UI is still in audience mode.
        /// </summary>
        private void _onBuscRecvMsg(BusObject jce, IMsgBus bus)
        {
            if (jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
            {
                this._gameRunInfo = null;
                this._gameExtraInfo = null;
                this._gameShowInfo = null;
                NoticeContent = "请耐心等待房主开始游戏...";
                Helper.InvokeOnUIAsync(delegate ()
                {
                    if (this._getModeSwitcher().CurrentMode() == GameMode.Mode_Audience)
                    {
                        var proxy = this._getGamePlayerProxy();
                        proxy.DetachView();
                        proxy.ClosePlayer();
                        proxy.RunningType = GamePlayerProxy.RunType.TypeNone;
                    }
                });
            }
        }

        #region MsgBus Implement
        /// <summary>
        /// Lists the bus message type names this view model subscribes to: only ExitRoomNotice,
        /// matching the check in _onBuscRecvMsg.
        /// </summary>
        private class MsgBusImpl : BaseMsgBus
        {
            public override List<string> AllRegisters()
            {
                var registers = new List<string>();
                registers.Add(typeof(ExitRoomNotice).ToString());
                return registers;
            }
        }
        #endregion
    }
}
