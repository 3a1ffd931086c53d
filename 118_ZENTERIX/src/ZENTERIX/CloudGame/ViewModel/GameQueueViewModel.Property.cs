/*
 * Holds the state, timers and event handlers of the cloud-game queue view model. While a player
 * waits, a 60-second heartbeat timer keeps the queue session alive. Server pushes arrive as bytes,
 * are decoded, and go to _processQueuePush. A 1.3-second tick timer counts down RemainTime after
 * the queue finishes, and on expiry reports a timeout and leaves the queue. A private message bus
 * listens for ExitRoomNotice, which tears down queue state and returns to the game list. The
 * session strings tie these paths together: QueueingSession feeds the heartbeat and reports, and
 * QueueSession is what StartGame uses.
 */
using System;
using System.Timers;
using Zenterix.CloudGame.Component;
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.Remote;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel.Model;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using ZENTERIX;
using Wup;

namespace Zenterix.CloudGame.ViewModel
{
    internal partial class GameQueueViewModel
    {
        private string _gameName;

        private string _gameImage;

        private int _queueRank;

        private long _remainTime;

        private GameShowInfo _gameShowInfo;

        private GameRunInfo _gameRunInfo;

        private GameExtraInfo _gameExtraInfo;

        private readonly FnQueryInterface _pFnQueryInterface;

        private readonly GameStartArgs _args;

        private readonly MsgBusImpl _msgBus = new MsgBusImpl();

        /// <summary>
        /// Heartbeat interval in milliseconds. The timer is started and gets its handler in
        /// _processEnqueueStatus on status 1, and TryDequeue stops it and removes the handler.
        /// </summary>
        private readonly Timer _queueTimer = new Timer(60000);

        /// <summary>
        /// Countdown tick in milliseconds. The constructor wires it and status-2 pushes start it.
        /// Only OnQueueFinishViewVisibleChanged stops it, when the finish view is hidden.
        /// </summary>
        private readonly Timer _tickTimer = new Timer(1300);

        public string GameName
        {
            get => _gameName;
            set => Set(nameof(GameName), ref _gameName, value);
        }

        public string GameImage
        {
            get => _gameImage;
            set => Set(nameof(GameImage), ref _gameImage, value);
        }

        public int QueueRank
        {
            get => _queueRank;
            set => Set(nameof(QueueRank), ref _queueRank, value);
        }

        public long RemainTime
        {
            get => _remainTime;
            set => Set(nameof(RemainTime), ref _remainTime, value);
        }

        /// <summary>
        /// Read through the lambda passed to NetService.RegisterSignal in the constructor, so
        /// changes made by TryEnqueue, ResumeQueue, TryDequeue and _startGame are seen at call
        /// time.
        /// </summary>
        private bool NeedQueuePush { get; set; }

        /// <summary>
        /// Session returned by the enqueue response. It is used by the heartbeat and by reports,
        /// and _dequeueRequest clears it.
        /// </summary>
        private string QueueingSession { get; set; }

        /// <summary>
        /// Session that was used to enter the game. _processQueuePush ignores any later push
        /// carrying this id.
        /// </summary>
        private string EnterGameQueueSession { get; set; }

        /// <summary>
        /// Session taken from a status-2 push. StartGame passes it to _startGame.
        /// </summary>
        private string QueueSession { get; set; }

        /// <summary>
        /// Runs on a timer thread every 1.3 s. Example: with RemainTime 2, the first two ticks
        /// lower it to 1 and then 0, and the third tick sends the timeout report and dequeues.
        /// </summary>
        private void _onTickTimerElapsed(object sender, ElapsedEventArgs args)
        {
            if (RemainTime >= 1)
            {
                --RemainTime;
            }
            else
            {
                var rc = new QSTQueuePopupRC
                {
                    uid          = $"{UserService.Instance.UserId().lUid}",
                    game_id      = _gameShowInfo.sGameId,
                    game_name    = _gameShowInfo.sGame,
                    game_platform = _gameShowInfo.iGameType == 1 ? "PC" : "Mobile",
                    platform     = "pc",
                    session_id = QueueingSession,
                    queue_success_timeout_time = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}"
                };
                WelritoReport.SendWithParams("sys/pagehide/queue_success_timeout/queue_popup", rc, "排队成功弹窗超时");
                
                // The tick timer is not stopped here, so this branch repeats on every later tick
                // until the finish view is hidden.
                TryDequeue();
            }
        }

        /// <summary>
        /// Runs every 60 s while queued. It does nothing but log when QueueingSession is empty, for
        /// example after _dequeueRequest has cleared it.
        /// </summary>
        private async void _onQueueTimerElapsed(object sender, ElapsedEventArgs args)
        {
            if (string.IsNullOrEmpty(QueueingSession))
            {
                LogHelper.LogError("queue session is null or empty.");
                return;
            }

            var request = new OnCloudGameQueueHeartBeatReq
            {
                tId                  = UserService.Instance.UserId(),
                sQueueSessionId      = QueueingSession
            };
            
            try
            {
                var funcRc = await cloudgameui.onCloudGameQueueHeartBeatAsync(request);
                // iSuccess 0 means the call went through. Both a failed call and an exception only
                // log, and the timer keeps running.
                if (funcRc.iSuccess == 0)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                return;
            }
            
            LogHelper.LogError("queue heart beat failed.");
        }

        /// <summary>
        /// Signal handler registered in the constructor. It decodes the raw bytes into a
        /// CloudGameQueueNotice and passes the embedded push info on. Decode errors are logged and
        /// swallowed.
        /// </summary>
        private void _onCloudGameQueueNotice(System.Collections.Generic.List<byte> bytes)
        {
            try
            {
                var notice = WupHelper.ByteToResp<CloudGameQueueNotice>(bytes.ToArray());
                if (notice == null)
                {
                    LogHelper.LogError("on cloud game queue notice is null.");
                    return;
                }

                _processQueuePush(notice.tCloudGameQueuePushInfo);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Bus callback. The work is marshalled to the UI thread because it switches modes.
        /// </summary>
        private void _onMsgBusRecv(Wup.Jce.JceStruct jce, IMsgBus msgBus)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Matches by type-name string, the same key that MsgBusImpl.AllRegisters
                    // lists. The steps run in order: dequeue and pass through Stopping to Stopped,
                    // then return to Ready, then show the game list.
                    if (jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
                    {
                        _quitQueueState();
                        _queueEnd();
                        _getModeSwitcher().SwitchMode(GameMode.Mode_List);
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }
    }

    internal partial class GameQueueViewModel
    {
        /// <summary>
        /// Each lookup goes through _queryInterface by type-name string. The `as` cast yields null
        /// when nothing matches, and callers use the result without a null check.
        /// </summary>
        private IModeSwitcher _getModeSwitcher()
        {
            return _queryInterface(typeof(GameViewModel).ToString()) as IModeSwitcher;
        }

        private GamePlayViewModel _getPlayViewModel()
        {
            return _queryInterface(typeof(GamePlayViewModel).ToString()) as GamePlayViewModel;
        }

        private StateMachine _getStateMachine()
        {
            return _queryInterface(typeof(StateMachine).ToString()) as StateMachine;
        }
    }

    internal partial class GameQueueViewModel
    {
        /// <summary>
        /// Subscribes this view model's bus only to ExitRoomNotice. Received messages go to
        /// _onMsgBusRecv through InvokeBusRecv.
        /// </summary>
        private class MsgBusImpl : BaseMsgBus
        {
            public override System.Collections.Generic.List<string> AllRegisters()
            {
                return new System.Collections.Generic.List<string>
                {
                    typeof(ExitRoomNotice).ToString()
                };
            }
        }
    }

    internal partial class GameQueueViewModel
    {
        public enum QueueResult
        {
            UnKnown = 0,

            Success_On_StartGame,

            Success_On_Enqueue,

            Failed_On_Exception,

            Failed_On_ErrState,

            Failed_On_Request,

            Failed_On_NullRsp,

            /// <summary>
            /// The Failed_On_905_* values come from _processEnqueueError when the enqueue call
            /// returns code 905. They map rsp.iRetCode 0–5 in the order given there.
            /// </summary>
            Failed_On_905_InGame,

            Failed_On_905_InQueue,

            Failed_On_905_None,

            Failed_On_905_NoPrivilege,

            Failed_On_905_UnKnownErr,

            Failed_On_905_AreaNoResource,
            
            Failed_On_Invalid,
            
            Failed_On_Err,
            
            Failed_On_HeartBeat_Timeout
        }
        
        /// <summary>
        /// Chooses which report ReportHisee sends. Values start at 1.
        /// </summary>
        internal enum ReportType
        {
            QuitWhileQueuing = 1,
            
            QuitAfterQueued,
            
            StartAfterQueued
        }
    }

    internal partial class GameQueueViewModel
    {
        /// <summary>
        /// Set by the visibility-change handlers and returned by GetHostView.
        /// </summary>
        private Module.Queue.GameQueueView _queueHost;

        private Module.Queue.GameQueueFinishView _queueFinishHost;
    }
}
