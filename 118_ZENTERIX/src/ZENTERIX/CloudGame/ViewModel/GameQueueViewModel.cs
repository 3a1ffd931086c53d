/*
 * Provides the view model's public entry points for the cloud-game queue: construction and wiring,
 * the view visibility handlers, enqueue and dequeue, cancel, starting the game, reports, and
 * resuming an existing queue. TryEnqueue moves the state machine to Queueing and prepares per-game
 * run info before the request. TryDequeue stops the heartbeat and fires the exit request. The
 * visibility handlers record the host views for GetHostView and refresh the displayed name and
 * image. ResumeQueue feeds a previously fetched queue status through the same push handler used
 * for live server pushes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using Zenterix.CloudGame.Component;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Module.Queue;
using Zenterix.CloudGame.Remote;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel.Model;

using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;

using ZENTERIX;
using CYLANIA;

using Wup;
using Wup.Jce;

namespace Zenterix.CloudGame.ViewModel
{
    internal partial class GameQueueViewModel: ViewModelBase, IComponent
    {
        /// <summary>
        /// fn is the fallback lookup for other components and is stored for _queryInterface. The
        /// startup args built here are serialized into every enqueue and start request.
        /// </summary>
        internal GameQueueViewModel(FnQueryInterface fn)
        {
            _pFnQueryInterface = fn;

            _args = new GameStartArgs
            {
                test_machine_ip = "",
                app_common_data = UserService.Instance.AppCommonData(),
                use_new_gateway = false,
                game_account = "",
                game_password = "",
                encrypt_method = "aes"
            };
            // The lambda is passed rather than the current value, so NeedQueuePush is read fresh
            // whenever the network service invokes it.
            NetService.Instance.RegisterSignal(1032002, _onCloudGameQueueNotice, () => NeedQueuePush);
            // The tick timer is only wired here. It is started by a status-2 push.
            _tickTimer.AutoReset = true;
            _tickTimer.Elapsed += _onTickTimerElapsed;
            _msgBus.InvokeBusRecv = _onMsgBusRecv;
            _msgBus.RegiserMsg();
        }

        internal void OnQueueViewVisibleChanged(GameQueueView queue, object sender, DependencyPropertyChangedEventArgs args)
        {
            if (!Equals(_queueHost, queue)) _queueHost = queue;
            // NewValue holds the visibility flag. When hidden, nothing is refreshed. When shown,
            // the name and image come from the current game, or become null if none is set.
            if (!bool.Parse(args.NewValue.ToString() ?? "false")) return;
            GameImage = _gameShowInfo?.sUri;
            GameName = _gameShowInfo?.sGame;
        }

        /// <summary>
        /// Hiding the finish view stops the countdown, which is the only place the tick timer
        /// stops.
        /// </summary>
        internal void OnQueueFinishViewVisibleChanged(GameQueueFinishView queueFinish, object sender, DependencyPropertyChangedEventArgs args)
        {
            if (!Equals(_queueFinishHost, queueFinish)) _queueFinishHost = queueFinish;
            if (!bool.Parse(args.NewValue.ToString() ?? "false"))
            {
                _tickTimer.Stop();
                return;
            }

            GameImage = _gameShowInfo?.sUri;
            GameName = _gameShowInfo?.sGame;
        }

        /// <summary>
        /// Returns Failed_On_ErrState without sending anything if the state machine refuses
        /// Queueing. RemainTime starts at 60 until a push replaces it.
        /// </summary>
        internal async Task<QueueResult> TryEnqueue(GameShowInfo gameShowInfo)
        {
            try
            {
                if (!_getStateMachine().SwitchState(GameState.Queueing)) return QueueResult.Failed_On_ErrState;
                RemainTime = 60;
                // Set before the request so that pushes arriving while the enqueue is in flight
                // are handled.
                NeedQueuePush = true;
                _gameShowInfo = gameShowInfo;
                _gameRunInfo = new GameRunInfo
                {
                    AppId = FXService.Instance.bDevEnv ? 111 : 110
                };
                return await _enqueueRequest();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return QueueResult.Failed_On_Exception;
        }

        /// <summary>
        /// Returns true once the exit request has been fired, without waiting for its result.
        /// Removing the Elapsed handler keeps the next _processEnqueueStatus from subscribing
        /// twice.
        /// </summary>
        internal bool TryDequeue()
        {
            try
            {
                _queueTimer.Stop();
                _queueTimer.Elapsed -= _onQueueTimerElapsed;
                NeedQueuePush = false;
                _dequeueRequest();
                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Tears down through Stopping and Stopped and shows the game list, but does not return to
        /// Ready.
        /// </summary>
        internal void OnClickCancelQueue(FrameworkElement owner, object sender, RoutedEventArgs args)
        {
            try
            {
                _getStateMachine().SwitchState(GameState.Stopping);
                TryDequeue();
                _getModeSwitcher().SwitchMode(GameMode.Mode_List);
                _getStateMachine().SwitchState(GameState.Stopped);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Starts the game with the session stored by the last status-2 push.
        /// </summary>
        internal void StartGame()
        {
            try
            {
                _startGame(QueueSession);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Every report reads _gameShowInfo and QueueingSession. Because _dequeueRequest empties
        /// QueueingSession, a report sent after a dequeue has an empty session_id.
        /// </summary>
        internal void ReportHisee(ReportType type)
        {

            switch (type)
            {
                case ReportType.QuitWhileQueuing:
                    var one = new QueueOutRC
                    {
                        uid = $"{UserService.Instance.UserId().lUid}",
                        game_id = _gameShowInfo.sGameId,
                        game_name = _gameShowInfo.sGame,
                        game_platform = _gameShowInfo.iGameType == 1 ? "PC" : "Mobile",
                        platform = "pc",
                        session_id = QueueingSession,
                        queueout_confirm_time = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}"
                    };
                    WelritoReport.SendWithParams("usr/click/queueout_confirm/queueout_confirm_popup", one, "用户确认退出排队");
                    break;

                case ReportType.QuitAfterQueued:
                    var two = new QueueSuccessRC
                    {
                        uid = $"{UserService.Instance.UserId().lUid}",
                        game_id = _gameShowInfo.sGameId,
                        game_name = _gameShowInfo.sGame,
                        game_platform = _gameShowInfo.iGameType == 1 ? "PC" : "Mobile",
                        platform = "pc",
                        session_id = QueueingSession,
                        queue_success_quitconfirm_time = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}"
                    };
                    WelritoReport.SendWithParams("usr/click/queue_success_quitconfirm/queue_success_quitconfirm_popup", two, "排队成功但确认放弃进入游戏");
                    break;

                case ReportType.StartAfterQueued:
                    var three = new QueueEnterGameRC
                    {
                        uid = $"{UserService.Instance.UserId().lUid}",
                        game_id = _gameShowInfo.sGameId,
                        game_name = _gameShowInfo.sGame,
                        game_platform = _gameShowInfo.iGameType == 1 ? "PC" : "Mobile",
                        platform = "pc",
                        session_id = QueueingSession,
                        queue_success_entergame_time = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}"
                    };
                    WelritoReport.SendWithParams("usr/click/queue_success_entergame/queue_popup", three, "排队成功弹窗点击进入游戏");
                    break;
            }
        }

        /// <summary>
        /// Answers only to this class's full type name, and returns null for any other name.
        /// </summary>
        public IComponent QueryInterface(string name)
        {
            return name != typeof(GameQueueViewModel).ToString() ? default : this;
        }

        /// <summary>
        /// "Queue" selects the queue view, and any other value selects the finish view. A null
        /// param throws inside the try, which results in null.
        /// </summary>
        public FrameworkElement GetHostView(object param)
        {
            try
            {
                return param.ToString() == "Queue" ? _queueHost : _queueFinishHost;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            return default;
        }

        public void ServerPush(CommChatRoomNotice notice)
        {
        }

        public void BusinessPush(ObroNiaClientCommNotice notice)
        {
        }

        /// <summary>
        /// If any argument is null the call does nothing. Otherwise all three are replaced
        /// together.
        /// </summary>
        internal void SetInfo(GameShowInfo gameShowInfo, GameRunInfo gameRunInfo, GameExtraInfo gameExtraInfo)
        {
            try
            {
                if (gameShowInfo == null || gameRunInfo == null || gameExtraInfo == null) return;
                _gameShowInfo = gameShowInfo;
                _gameRunInfo = gameRunInfo;
                _gameExtraInfo = gameExtraInfo;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Turns on push handling and shows the game from the response's base info. The stored
        /// queue status then goes through the same path as a live push.
        /// </summary>
        internal void ResumeQueue(GetUserCloudGameQueueInfoRsp rsp)
        {
            try
            {
                NeedQueuePush = true;
                GameImage = rsp.tGameBaseInfo.sWebPic;
                GameName = rsp.tGameBaseInfo.sGameName;
                _processQueuePush(rsp.tCloudGameQueuePushInfo);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
