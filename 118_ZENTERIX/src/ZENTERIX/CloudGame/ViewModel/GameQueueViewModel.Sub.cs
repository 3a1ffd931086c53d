/*
 * Carries out the queue and game-start requests, along with the logic that reacts to their
 * results. An enqueue response is sent either to an error mapper (return code 905) or to a status
 * handler. Status 1 starts the heartbeat and shows the queue view, status 2 goes straight to
 * _startGame, and every other outcome tears down to Stopped and then Ready. Pushes follow a
 * similar status switch in _processQueuePush. _startGame dequeues first and then requests the
 * game, and a successful response fills GameRunInfo and hands it to the play view model. Every
 * state change goes through the state machine found by _queryInterface.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using Zenterix.CloudGame.Component;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Remote;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel.Model;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using ZENTERIX;

namespace Zenterix.CloudGame.ViewModel
{
    internal partial class GameQueueViewModel
    {
        /// <summary>
        /// Sends the enqueue request with the serialized startup args. Returns Failed_On_Request
        /// when the transport reports failure, Failed_On_Exception on any throw, and otherwise
        /// whatever _processEnqueueRsp decides.
        /// </summary>
        private async Task<QueueResult> _enqueueRequest()
        {
            try
            {
                var request = new EnterCloudGameQueueReq
                {
                    tId                   = UserService.Instance.UserId(),
                    sGameId               = _gameShowInfo.sGameId,
                    sStartupArgs          = JsonConvert.C2J(_args),
                };

                var funcRc = await cloudgameui.enterCloudGameQueueAsync(request);
                if (funcRc.iSuccess != 0)
                {
                    LogHelper.LogError("enqueue net failed!");
                    return QueueResult.Failed_On_Request;
                }

                return _processEnqueueRsp(funcRc.retCode, funcRc.rsp);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return QueueResult.Failed_On_Exception;
        }

        /// <summary>
        /// Fire-and-forget, because callers cannot await an async void. QueueingSession is cleared
        /// before the await, so the heartbeat stops sending at once even while the exit call is
        /// still in flight.
        /// </summary>
        private async void _dequeueRequest()
        {
            try
            {
                var request = new ExitCloudGameQueueReq
                {
                    tId = UserService.Instance.UserId(),
                    sGameId = _gameShowInfo?.sGameId
                };
                QueueingSession = "";
                var rc = await cloudgameui.exitCloudGameQueueAsync(request);
                if (rc == null)
                {
                    LogHelper.LogError("exit cloud game queue failed on request result.");
                    return;
                }

                LogHelper.LogInfo($"ExitCloudGameQueueRsp RetCode=>{rc.rsp.iRetCode}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// True for any state other than Ready, ResumeQueue, Queueing or Stopped, for example
        /// Starting, Started or Connecting.
        /// </summary>
        private bool _isGameHasLaunched()
        {
            return !_getStateMachine().IsCurrentState(GameState.Ready)
                   && !_getStateMachine().IsCurrentState(GameState.ResumeQueue)
                   && !_getStateMachine().IsCurrentState(GameState.Queueing)
                   && !_getStateMachine().IsCurrentState(GameState.Stopped);
        }

        private bool _isGameQueueing()
        {
            return _getStateMachine().IsCurrentState(GameState.Queueing)
                || _getStateMachine().IsCurrentState(GameState.ResumeQueue);
        }

        /// <summary>
        /// Shared by live pushes and ResumeQueue. The status values follow the same meaning as in
        /// _processEnqueueStatus.
        /// </summary>
        private void _processQueuePush(CloudGameQueuePushInfo notice)
        {
            // Drops pushes meant for a different user.
            if (notice.sZenteRixUA != UserService.Instance.UserId().sZenteRixUA) return;
            // Drops pushes for the session already used to start the game, so a late push cannot
            // pull the UI back from play.
            if (notice.sQueueSessionId == EnterGameQueueSession) return;
            switch (notice.iStatus)
            {
                case 0:
                    LogHelper.LogInfo("Push:Not in queue");
                    _quitQueueState();
                    break;

                case 1:
                    QueueRank = notice.iRank;

                    // Shows the queue view only when it is not already shown and no game has
                    // launched.
                    if (_getModeSwitcher().CurrentMode() != GameMode.Mode_Queue)
                    {
                        if (_isGameQueueing() || !_isGameHasLaunched())
                            _getModeSwitcher().SwitchMode(GameMode.Mode_Queue);
                    }

                    break;

                // The queue is done. RemainTime becomes the server countdown that the tick timer
                // then runs down.
                case 2:
                    RemainTime = notice.lRemainTime;

                    if (!_isGameHasLaunched())
                    {
                        QueueSession = notice.sQueueSessionId;
                        _getModeSwitcher().SwitchMode(GameMode.Mode_QueueFinish);
                        // Starts the countdown that ends in a timeout report and a dequeue if the
                        // player does not start the game.
                        _tickTimer.Start();
                        var rc = new QSQueuePopupRC
                        {
                            uid = $"{UserService.Instance.UserId().lUid}",
                            game_id = _gameShowInfo.sGameId,
                            game_name = _gameShowInfo.sGame,
                            game_platform = _gameShowInfo.iGameType == 1 ? "PC" : "Mobile",
                            platform = "pc",
                            session_id = QueueSession,
                            queue_success_time = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}"
                        };
                        WelritoReport.SendWithParams("sys/pageshow/queue_success/queue_popup", rc);
                    }

                    break;

                case 3:
                    LogHelper.LogInfo("Push:Queue Exception");
                    _quitQueueState();
                    break;

                case 4:
                    LogHelper.LogInfo("Push:Queue HeartBeat Timeout");
                    _quitQueueState();
                    break;
            }
        }

        /// <summary>
        /// ret is the call's return code and rsp its body. QueueingSession is stored before
        /// branching, so later heartbeats and reports can use it even on the error path.
        /// </summary>
        private QueueResult _processEnqueueRsp(int ret , EnterCloudGameQueueRsp rsp)
        {
            try
            {
                if (rsp != null)
                {
                    QueueingSession = rsp.sQueueSessionId;
                    return ret == 905 ? _processEnqueueError(rsp.iRetCode) : _processEnqueueStatus(rsp);
                }
                
                LogHelper.LogError($"enqueue failed on rsp is null, ret:{ret}");
                _quitQueueState();
                _queueEnd();
                return QueueResult.Failed_On_NullRsp;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return QueueResult.Failed_On_Exception;
        }

        /// <summary>
        /// Maps the 905 error code, for example 3 to Failed_On_905_NoPrivilege, and any code
        /// outside 0–5 to UnKnown. It then always tears down and returns to Ready.
        /// </summary>
        private QueueResult _processEnqueueError(int errCode)
        {
            var rt = errCode switch
            {
                2 => QueueResult.Failed_On_905_InGame,
                1 => QueueResult.Failed_On_905_InQueue,
                0 => QueueResult.Failed_On_905_None,
                3 => QueueResult.Failed_On_905_NoPrivilege,
                4 => QueueResult.Failed_On_905_UnKnownErr,
                5 => QueueResult.Failed_On_905_AreaNoResource,
                _ => QueueResult.UnKnown
            };

            _quitQueueState();
            _queueEnd();
            return rt;
        }

        /// <summary>
        /// Only statuses 1 and 2 return early with success. Statuses 0, 3, 4 and any unlisted value
        /// reach the teardown below, and an unlisted value returns UnKnown.
        /// </summary>
        private QueueResult _processEnqueueStatus(EnterCloudGameQueueRsp rsp)
        {
            try
            {
                QueueResult rt = QueueResult.UnKnown;
                switch (rsp.iStatus)
                {
                    case 0:
                        LogHelper.LogError("Not in queue");
                        rt = QueueResult.Failed_On_Invalid;
                        break;

                    case 1:
                    {
                        QueueRank = rsp.iRank;

                        var rcVM = _queryInterface(typeof(GameViewModel).ToString()) as IModeSwitcher;
                        if (rcVM != null)
                        {
                            rcVM.SwitchMode(GameMode.Mode_Queue);

                            // AutoReset keeps the heartbeat repeating. The handler added here is
                            // removed in TryDequeue, so each enqueue/dequeue pair stays balanced.
                            _queueTimer.AutoReset = true;
                            _queueTimer.Elapsed += _onQueueTimerElapsed;
                            _queueTimer.Start();
                        }
                        else
                        {
                            LogHelper.LogError("query GameVM interface failed.");
                        }

                        var enqueueRC = new QueueStartQPRC
                        {
                            uid = $"{UserService.Instance.UserId().lUid}",
                            game_id = _gameShowInfo.sGameId,
                            game_name = _gameShowInfo.sGame,
                            game_platform = _gameShowInfo.iGameType == 1 ? "PC" : "Mobile",
                            platform = "pc",
                            session_id = rsp.sQueueSessionId,
                            queuestart_time = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}"
                        };
                        WelritoReport.SendWithParams("sys/pageshow/queuestart/queue_popup", enqueueRC);
                        return QueueResult.Success_On_Enqueue;
                    }

                    // The server can report a finished queue right away. The game then starts with
                    // the response's session id, skipping the queue view.
                    case 2:
                        _startGame(rsp.sQueueSessionId);
                        return QueueResult.Success_On_StartGame;

                    case 3:
                        LogHelper.LogError("Queue Exception!");
                        rt = QueueResult.Failed_On_Err;
                        break;

                    case 4:
                        rt = QueueResult.Failed_On_HeartBeat_Timeout;
                        break;
                }

                // Quits the queue and ends in Ready, so a new enqueue can switch to Queueing.
                _quitQueueState();
                _queueEnd();
                return rt;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return QueueResult.Failed_On_Exception;
        }

        /// <summary>
        /// Moves through Started to Connecting. SetInfo runs before SwitchMode and ControlGame, so
        /// the play view model already has the room and server data when it takes control.
        /// </summary>
        private void _processStartGameRsp(StartCloudGameRsp rsp)
        {
            _getStateMachine().SwitchState(GameState.Started);
            _gameRunInfo.RoomId             = rsp.sRoomId;
            _gameRunInfo.ServerIp           = rsp.sServerIP;
            _gameRunInfo.ServerPort         = rsp.iServerPort;
            // A heartbeat interval of 0 from the server is replaced by 3.
            _gameRunInfo.iHeartBeatInterval = (rsp.iHeartBeatInterval == 0 ? 3 : rsp.iHeartBeatInterval);
            _gameRunInfo.SessionId          = rsp.lStreamSessionId;
            _gameRunInfo.Uid                = UserService.Instance.UserId().lUid;
            _gameRunInfo.iMouseType         = _gameShowInfo.iMouseType;
            _gameRunInfo.RoomId             = rsp.sRoomId;
            _gameRunInfo.iMaxPlayerNum      = _gameShowInfo.iMultiplayerNum;
            
            _gameExtraInfo = new GameExtraInfo();
            // Missing report keys leave the matching GameExtraInfo field at its default.
            if (rsp.mpReportParams.ContainsKey("user_province")) _gameExtraInfo.user_province = rsp.mpReportParams["user_province"];
            if (rsp.mpReportParams.ContainsKey("proxy_province")) _gameExtraInfo.proxy_province = rsp.mpReportParams["proxy_province"];
            if (rsp.mpReportParams.ContainsKey("cloud_province")) _gameExtraInfo.cloud_province = rsp.mpReportParams["cloud_province"];
            
            _getStateMachine().SwitchState(GameState.Connecting);
            _getPlayViewModel().SetInfo(_gameShowInfo, _gameRunInfo, _gameExtraInfo);
            _getModeSwitcher().SwitchMode(GameMode.Mode_Play);
            _getPlayViewModel().ControlGame();
        }

        /// <summary>
        /// If the state machine refuses Starting, nothing happens. This keeps a second start from
        /// running while one is in progress.
        /// </summary>
        private void _startGame(string queueSession = "")
        {
            if (!_getStateMachine().SwitchState(GameState.Starting)) return;
            NeedQueuePush = false;
            // Recorded before the dequeue so that _processQueuePush ignores further pushes for
            // this session.
            EnterGameQueueSession = queueSession;
            TryDequeue();
            _startGameRequest();
        }

        /// <summary>
        /// AppId comes from the GameRunInfo built in TryEnqueue. A null rsp only logs, and the
        /// state stays at Starting.
        /// </summary>
        private async void _startGameRequest()
        {
            try
            {
                var request = new StartCloudGameReq()
                {
                    tId                   = UserService.Instance.UserId(),
                    sGameId               = _gameShowInfo.sGameId,
                    sStartupArgs          = JsonConvert.C2J(_args),
                    iAppId                = _gameRunInfo.AppId,
                    iSignalProtocol       = 1
                };

                var result = await cloudgameui.startCloudGameAsync(request);
                if (result.rsp == null)
                {
                    LogHelper.LogError("start game net failed.");
                    return;
                }
                
                if (result.retCode == 0)
                {
                    _processStartGameRsp(result.rsp);
                    var rc = new TSStartGameRsp
                    {
                        uid = $"{UserService.Instance.UserId().lUid}",
                        game_id = _gameShowInfo.sGameId,
                        game_name = _gameShowInfo.sGame,
                        game_platform = _gameShowInfo.iGameType == 1 ? "PC" : "Mobile",
                        platform = "pc",
                        room_id = _gameRunInfo.RoomId,
                        timestamp = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}"
                    };
                    WelritoReport.SendWithParams("usr/time_statistics/start_game", rc, "用户开启游戏");
                }
                else
                {
                    var option = new MsgBoxOption
                    {
                        MsgText = result.rsp.sMessage,
                        CancelVisible = false
                    };
                    MessageBoxVM.Instance.ShowMsgBox(option);
                    LogHelper.LogError("Start Game Failed! Msg ==>" + result.rsp.sMessage);
                    // Failure path: show the server message, then go through Stopping and Stopped
                    // to Ready. _stopGameRequest is not awaited, so Stopped is set before the stop
                    // call completes.
                    _getStateMachine().SwitchState(GameState.Stopping);
                    _stopGameRequest();
                    _getStateMachine().SwitchState(GameState.Stopped);
                    _queueEnd();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Asks the server to stop the room recorded in _gameRunInfo. Errors are logged and nothing
        /// else happens.
        /// </summary>
        private async void _stopGameRequest()
        {
            try
            {
                var request = new StopCloudGameReq()
                {
                    tId = UserService.Instance.UserId(),
                    sRoomId = _gameRunInfo.RoomId
                };

                await cloudgameui.stopCloudGameAsync(request);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Leaves the state at Stopped. Callers that need the Ready state call _queueEnd
        /// afterwards.
        /// </summary>
        private void _quitQueueState()
        {
            _getStateMachine().SwitchState(GameState.Stopping);
            TryDequeue();
            _getStateMachine().SwitchState(GameState.Stopped);
        }

        private void _queueEnd()
        {
            _getStateMachine().SwitchState(GameState.Ready);
        }

        /// <summary>
        /// Tries this object's own QueryInterface first, then the lookup function given to the
        /// constructor. Returns null if neither matches or no function was given.
        /// </summary>
        private IComponent _queryInterface(string name)
        {
            return QueryInterface(name) ?? _pFnQueryInterface?.Invoke(name);
        }
    }
}
