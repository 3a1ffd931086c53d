/*
 * Runs a six-slot countdown reward box and a list of ad-linked top-right boxes for a live room, as
 * a single lazily created view model. Bus messages and SetBusData track the login, watching and
 * living state. On each change the code either resets the slots locally or fetches
 * getWholeBoxInfo, whose reply rebuilds ItemsInfo and TrBoxItemsInfo on the UI thread and starts a
 * one-second countdown. When a slot's countdown ends, finishTaskNotice moves it to
 * completed-unclaimed, and a claim request then moves it to claimed and recounts CanAwardCount and
 * IsAllAwarded. A separate chain of awardADTask and getADTask requests, fed by AdvertiseJce bus
 * messages after LoadAdvertiseCfg queries a plugin, posts round and award details back onto the
 * bus.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.Tools;
using BelvaTra.UI;
using VelreNex.Applet;
using VelreNex.TeldaTix;
using VelreNex.WelriVo;
using Zenterix.ExtraBoxs.Model;
using Zenterix.ExtraBoxs.Module.TreasureBox.Advertise;
using Zenterix.ExtraBoxs.Module.TreasureBox.Convert;
using Zenterix.ExtraBoxs.Module.TreasureBox.ViewModel;
using Wup;
using Wup.Jce;
using Timer = System.Timers.Timer;

namespace Zenterix.ExtraBoxs.Module.TreasureBox.ViewModel
{
    /// <summary>
    /// 新百宝箱ViewModel
    /// </summary>
    public class TreasureBoxViewModel : ViewModelBase
    {
        #region static property
        /// <summary>
        /// Delay before the tip timer fires, in milliseconds: 2 * 1000 = 2000 ms.
        /// </summary>
        public const uint kTreasureBoxTipTime = 2 * 1000;
        /// <summary>
        /// Countdown for slot 1 when a first box was already claimed today: 3 * 60 * 1000 = 180000
        /// ms. kFirstTimeStepZero gives slot 1 no wait on a day with no recorded claim.
        /// </summary>
        public const uint kFirstTimeStep = 3 * 60 * 1000;
        public const uint kFirstTimeStepZero = 0;
        /// <summary>
        /// Countdown for slots 2 to 6 is 600000 ms, so AwardLeftTimer_Tick needs 600 one-second
        /// ticks before it reports the task finished.
        /// </summary>
        private const uint kOtherTimeStep = 10 * 60 * 1000;
        /// <summary>
        /// How long countdown ticks stay paused after a finish request when no decoded reply
        /// re-enables them first.
        /// </summary>
        private const uint kTimeOutStep = 5 * 1000;
        /// <summary>
        /// Stored as AwardType when a claim reply has code 502. Such slots take no item type or
        /// count from the reply.
        /// </summary>
        private const int kWaiGuaAwardType = -1;
        private const int kItemTypeSilverBean = 8;
        private const int kItemTypeGoldBean = 9;
        private const uint kBeanCountLimit = 500;
        private const uint kPropCountLimit = 66;
        private const string kLogTag = "ExtraBoxs.TreasureBox";

        /// <summary>
        /// Lazy&lt;T&gt; builds the one instance on first access to Instance, and its default mode
        /// runs the constructor only once. The constructor is private, so this is the only way an
        /// instance is created.
        /// </summary>
        private static Lazy<TreasureBoxViewModel> lazeVM
            = new Lazy<TreasureBoxViewModel>(() => new TreasureBoxViewModel());

        private Action _showTreasureBoxTipAction;

        internal static TreasureBoxViewModel Instance => lazeVM.Value;

        #endregion

        #region property
        private ObservableCollection<TreasureBoxItemInfo> _itemsInfo = new ObservableCollection<TreasureBoxItemInfo>();
        private bool _isWatching;
        /// <summary>
        /// Starts at 1. The reset methods and the reply handlers below reassign or recompute it.
        /// </summary>
        private uint _canAwardCount = 1;
        private bool _isAllAwarded;
        private bool _isTimeKeeping;
        private uint _showTime;
        private bool _isLogin;
        private int _iUserLevel;
        private bool _bTreasureBoxVis;
        /// <summary>
        /// Seconds counted by AwardLeftTimer_Tick for the current slot. It is multiplied by 1000
        /// before being compared with the slot's AwardTime in ms.
        /// </summary>
        private uint _timeKeeping;
        /// <summary>
        /// Time of the last claim request sent for each task id. ReqAwardBoxPrizeDataAsync uses it
        /// to drop repeats within 2 seconds.
        /// </summary>
        private Dictionary<uint, DateTime> dictAwardBoxDateTime = new Dictionary<uint, DateTime>();

        public Action ShowTreasureBoxTipAction {
            get => _showTreasureBoxTipAction;
            set => _showTreasureBoxTipAction = value;
        }

        public ObservableCollection<TreasureBoxItemInfo> ItemsInfo {
            get => _itemsInfo;
            set => Set(nameof(ItemsInfo), ref _itemsInfo, value);
        }

        public bool IsWatching {
            get => _isWatching;
            set => Set(nameof(IsWatching), ref _isWatching, value);
        }

        public uint CanAwardCount {
            get => _canAwardCount;
            set => Set(nameof(CanAwardCount), ref _canAwardCount, value);
        }

        public bool IsAllAwarded {
            get => _isAllAwarded;
            set => Set(nameof(IsAllAwarded), ref _isAllAwarded, value);
        }

        public bool IsTimeKeeping {
            get => _isTimeKeeping;
            set => Set(nameof(IsTimeKeeping), ref _isTimeKeeping, value);
        }

        public uint ShowTime {
            get => _showTime;
            set => Set(nameof(ShowTime), ref _showTime, value);
        }

        public bool IsLogin {
            get => _isLogin;
            set {
                // ShowTrBox is recomputed only when Set reports a change. IsLiving does the same,
                // so ShowTrBox is true only while both flags are true.
                if (Set(nameof(IsLogin), ref _isLogin, value)) {
                    ShowTrBox = _isLiving && _isLogin ? true : false;
                }
            }
        }

        public int iUserLevel {
            get => _iUserLevel;
            set => Set(nameof(iUserLevel), ref _iUserLevel, value);
        }

        public bool bTreasureBoxVis {
            get => _bTreasureBoxVis;
            set => Set(nameof(bTreasureBoxVis), ref _bTreasureBoxVis, value);
        }

        private MsgBusImpl BusImpl { get; set; } = new MsgBusImpl();
        public TreasureBoxView BoxView;

        /// <summary>
        /// Gates the countdown ticks while a finish request is outstanding. It is cleared when a
        /// slot reaches zero, and set again either by _reqTimer after 5 s or by a decoded finish
        /// reply.
        /// </summary>
        private bool _canDoTask = true;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on thread-pool threads, so the tick handlers below
        /// run off the UI thread.
        /// </summary>
        private Timer _awardLeftTimer = new Timer();
        private Timer _reqTimer = new Timer();
        public Timer _treasureBoxTipTimer = new Timer();
        public Timer _stopVideoTimer = new Timer();

        /// <summary>
        /// Ids of the current room, taken from the last BeginLiving enter message. They are sent
        /// with getWholeBoxInfo and zeroed when the room is left.
        /// </summary>
        public long lCurPid = 0;
        public int iCurGameId = 0;
        public long lCurRoomId = 0;
        #endregion

        #region Constructor
        private TreasureBoxViewModel()
        {
            IsLogin = FXService.Instance.bLogined;
            iUserLevel = 0;
            InitializeAction();
            InitMsgBus();
            _awardLeftTimer.Interval = 1000;
            _awardLeftTimer.Elapsed += AwardLeftTimer_Tick;
            _reqTimer.Interval = kTimeOutStep;
            _reqTimer.Elapsed += _reqTimer_Tick;
            // The saved first-claim date must be read before ResetTaskItemInfo runs, because
            // CreateTreasureBoxItemInfo reads it to choose slot 1's countdown length.
            ReadTreasureBoxSetting();
            _treasureBoxTipTimer.Interval = kTreasureBoxTipTime; // 当前是2s后弹出提示
            _treasureBoxTipTimer.Elapsed += TreasureBoxTipTimer_Tick;
            //默认设置成第一坑未领取
            ResetTaskItemInfo(true);
            // With AutoReset false the timer fires once, 3 s after OnLivingStopEvent starts it. A
            // Stop in SetBusData or DiyActShowButton cancels that pending reset.
            _stopVideoTimer.AutoReset = false;
            _stopVideoTimer.Interval = 3000; //3S
            _stopVideoTimer.Elapsed += AwardStopReset_Tick;
            // The first-claim date is written at exit. SaveFirstTreasureBoxDataConfig is called
            // only from this handler.
            FXService.Instance.ActAppExit += _onAppExited;
            AdVideoProxy.Instance.InitProxy();
        }
        #endregion

        #region Init Action
        private void _onAppExited()
        {
            SaveFirstTreasureBoxDataConfig();
        }

        private void InitializeAction()
        {
            // Registration runs as a task on TaskService.Current. The handler is passed together
            // with a condition that reads IsWatching.
            Task.Factory.StartNew(() =>
            {
                NetService.Instance.RegisterSignal(1020200, OnBoxTaskCleanNotice, () => IsWatching);
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
        }

        private void OnBoxTaskCleanNotice(List<byte> bytes)
        {
            // The payload bytes are not read. Any arrival of this signal resets the slots through
            // OnCleanEvent, and exceptions are swallowed.
            try {
                LogUtils.Log(kLogTag, $"kSecPackTypeBoxTaskCleanBroadcast arrived");
                OnCleanEvent();
            }
            catch (Exception) {
            }
        }
        #region Bus Register
        /// <summary>
        /// MsgBus初始化
        /// </summary>
        private void InitMsgBus()
        {
            //Register MsgBus
            BusImpl.InvokeBusRecv = this.OnBusRecvMsg;
            // The receive callback is assigned before RegiserMsg is called, so it is already in
            // place once registration completes.
            BusImpl.RegiserMsg();
        }
        #endregion
        #endregion

        /// <summary>
        /// Shows the extra button with the given weight and id, and cancels any pending 3 s leave
        /// reset so a quick return keeps the slots. It then refreshes the slots through InitButton.
        /// </summary>
        public void DiyActShowButton(int weight, int id)
        {
            NotifyShowExtraBox(true, weight, id);
            _stopVideoTimer.Stop();
            InitButton();
        }
        public void InitButton()
        {
            bTreasureBoxVis = true;
            // Slot data is fetched from the server only when the user is both logged in and
            // living. Otherwise the slots are reset locally: through ResetExceptFirstTB while
            // watching, and through ResetAllTB when not.
            if (FXService.Instance.bLogined && IsLiving)
            {
                ReqTreasureBoxInfoDataAsyncV2();
            } else
            {
                if (!IsWatching)
                {
                    ResetAllTB();
                } else
                {
                    ResetExceptFirstTB();
                }
            }
        }

        #region BusEvent

        internal void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                // Only a BeginLiving entry, keyed by its type name, is handled; other keys are
                // ignored. Entering records the room ids and may set IsWatching. Leaving clears
                // the ids, starts the 3 s stop timer, resets every slot, hides the box and kills
                // the video process. In both cases IsLiving is set from iLiving after the branch.
                if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    var tempBeginL = WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as JceStruct);
                    if (tempBeginL.bEnter) {
                        lCurPid = tempBeginL.lPid;
                        iCurGameId = tempBeginL.iGameId;
                        lCurRoomId = tempBeginL.iRoomId;
                        // bytes carries a serialized GetLivingInfoRsp. On this path IsWatching is
                        // only ever set to true, and only when bIsLiving is non-zero; the pending
                        // leave reset is also cancelled then.
                        var tempVal = WupHelper.ByteToResp<ZENTERIX.GetLivingInfoRsp>(tempBeginL.bytes);
                        if (tempVal.bIsLiving != 0) {
                            IsWatching = true;
                            _stopVideoTimer.Stop();
                        }
                    } else {
                        lCurPid = 0;
                        iCurGameId = 0;
                        lCurRoomId = 0;
                        OnLivingStopEvent();
                        // ResetAllTB runs now, and runs again from AwardStopReset_Tick after 3 s
                        // if IsWatching is still false at that point.
                        this.ResetAllTB();
                        bTreasureBoxVis = false;
                        AdVideoProxy.Instance.KillVideoProcess();
                    }
                    IsLiving = tempBeginL.iLiving == 1 ? true : false;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(kLogTag, ex.Message);
            }
        }

        /// <summary>
        /// 接收到消息
        /// </summary>
        /// <param name="jce"></param>
        /// <param name="bus"></param>
        private void OnBusRecvMsg(JceStruct jce, IMsgBus bus)
        {
            try
            {
                // Messages are matched by comparing full type names as strings, and each branch
                // decodes the JceStruct into its concrete type. The empty catch swallows
                // exceptions from any branch.
                if (jce.GetType().ToString() == typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString())
                {
                    var val = WupHelper.JceToResp<BelvaTra.Login.LoginStateChangeNotcie>(jce);
                    LoginStatusHandle(val.bLogined);
                }

                if (jce.GetType().ToString() == typeof(UserLevel).ToString())
                {
                    var val = WupHelper.JceToResp<UserLevel>(jce);
                    iUserLevel = val.iLevel;
                }

                if (jce.GetType().ToString() == typeof(AdvertiseJce).ToString())
                {
                    var val = WupHelper.JceToResp<AdvertiseJce>(jce);
                    PostAdInfoToApplet(val);
                }

                if (jce.GetType().ToString() == typeof(GetNextVedioReq).ToString())
                {
                    var val = WupHelper.JceToResp<GetNextVedioReq>(jce);
                    // A non-empty sTaskId starts the next ad round. Op type 1 and the given round
                    // are stored for the awardADTask and getADTask requests that follow.
                    if (val.sTaskId != "")
                    {
                        _iOpType = 1;
                        _iRoundLoopStart = val.iRound;
                        SendAwardAdTask(val.sADuuid, val.sTaskId);
                    }
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.HYShader.GrayFilterNotice).ToString())
                {
                    var val = WupHelper.JceToResp<VelreNex.HYShader.GrayFilterNotice>(jce);
                    if (val == null) return;
                    // Levels above 2 turn the filter on. For example, level 3 gives true and level
                    // 2 gives false.
                    bool bResult = val.GrayFilterLevel > 2;
                    InitTreasureBoxActGrayFilter(bResult);
                }
            }
            catch
            {
            }
        }

        private void LoginStatusHandle(bool bIsLogin)
        {
            if (bIsLogin)
            {
                //登录事件
                OnLoginSuccessEvent();
            }
            else
            {
                //退出登录事件
                OnLoginOutEvent();
            }

            // Runs after either event, so every login change drops the stored ad task id, op type
            // and round.
            ClearTempVar();
        }

        /// <summary>
        /// 登录事件
        /// </summary>
        private void OnLoginSuccessEvent()
        {
            try
            {
                IsLogin = true;
                // A pending tip is cancelled once the user is logged in, because the tip tick acts
                // only for logged-out users.
                if (_treasureBoxTipTimer.Enabled)
                {
                    _treasureBoxTipTimer.Stop();
                }
                // While watching, the server's state replaces the slots. Otherwise all six slots
                // are reset to waiting.
                if (IsWatching)
                {
                    ReqTreasureBoxInfoDataAsyncV2();
                }
                else
                {
                    ResetAllTB();
                }
                string message = $@"Login Successed And IsWatching Is {(IsWatching ? "True" : "False")}";
                LogUtils.Log(kLogTag, message);
            }
            catch (Exception ex)
            {
                LogUtils.Log(kLogTag, ex.Message);
            }
        }

        private void OnLoginOutEvent()
        {
            try
            {
                IsLogin = false;
                iUserLevel = 0;
                // While still watching, slot 1 is rebuilt as claimable, because IsLogin is already
                // false when ResetExceptFirstTB calls ResetTaskItemInfo(true).
                if (IsWatching)
                {
                    ResetExceptFirstTB();
                }
                else
                {
                    ResetAllTB();
                }
                LogUtils.Log(kLogTag, "Login Out");
            }
            catch (Exception ex)
            {
                LogUtils.Log(kLogTag, ex.Message);
            }
        }
        private void OnLivingStopEvent()
        {
            try
            {
                //3S内 聊天室未进，reset box
                IsWatching = false;
                // Stop before Start restarts the one-shot 3 s window from now, even if an earlier
                // window was still pending.
                _stopVideoTimer.Stop();
                _stopVideoTimer.Start();
                LogUtils.Log(kLogTag, $"Liveing is stop");
            }
            catch (Exception ex)
            {
                LogUtils.Log(kLogTag, ex.Message);
            }
        }

        #endregion

        #region Countdown Time
        /// <summary>
        /// 开始倒计时
        /// </summary>
        private void StartTreasureBoxTask()
        {
            try
            {
                // With no waiting slot, the countdown is not started at all.
                if (!HasUncompleteTask())
                {
                    return;
                }
                // If the timer is already running, the count is zeroed and the timer restarted, so
                // a fresh server snapshot counts down from the slot's full AwardTime.
                if (_awardLeftTimer.Enabled)
                {
                    ShowTime = 0;
                    _timeKeeping = 0;
                    _awardLeftTimer.Stop();
                    IsTimeKeeping = false;
                }
                _awardLeftTimer.Start();
                IsTimeKeeping = true;
            }
            catch (Exception ex)
            {
                LogUtils.Error(kLogTag, ex.Message);
            }
        }

        /// <summary>
        /// 是否有未完成的任务
        /// </summary>
        /// <returns></returns>
        private bool HasUncompleteTask()
        {
            try
            {
                return GetCurrentTaskId() != 0;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// 获取当前正在进行的任务ID
        /// </summary>
        /// <returns></returns>
        private uint GetCurrentTaskId()
        {
            try
            {
                // Returns the first waiting slot in collection order, so slots count down one at a
                // time in order 1 to 6. For example, with slots 1 and 2 claimed and slot 3
                // waiting, the result is 3. The value 0 means no slot matched.
                foreach (var item in ItemsInfo)
                {
                    if (item.TaskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_UNCOMPLETE_WAIT)
                    {
                        return item.TaskId;
                    }
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 创建任务对象TreasureBoxItemInfo
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="taskInfo"></param>
        /// <returns></returns>
        private TreasureBoxItemInfo CreateTreasureBoxItemInfo(uint taskId, ZENTERIX.BoxTaskInfo taskInfo)
        {
            var boxItemInfo = new TreasureBoxItemInfo();
            try
            {
                //设置计时时长
                if (taskId == 1)
                {
                    // 当天第一次点击看视频,不是等待三分钟
                    boxItemInfo.AwardTime = ((sFirstTreasureBoxData == DateTime.Now.ToString("d")) ? kFirstTimeStep : kFirstTimeStepZero);
                }
                else
                {
                    boxItemInfo.AwardTime = kOtherTimeStep;
                }

                // A null task sets only AwardTime. TaskId and TaskState keep whatever defaults
                // TreasureBoxItemInfo gives them.
                if (taskInfo == null)
                {
                    return boxItemInfo;
                }

                // iStat 1 maps to completed-unclaimed. iStat 2 maps to claimed, with the server's
                // item type and count. Any other value maps to waiting, with the countdown still
                // to run.
                if (taskInfo.iStat == 1)
                {
                    //没有领取
                    boxItemInfo.TaskId = taskId;
                    boxItemInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD;
                    boxItemInfo.AwardType = 0;
                    boxItemInfo.AwardCount = 0;
                    boxItemInfo.CountTime = 0;
                }
                else if (taskInfo.iStat == 2)
                {
                    //已领取
                    boxItemInfo.TaskId = taskId;
                    boxItemInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
                    boxItemInfo.AwardType = taskInfo.iItemType;
                    boxItemInfo.AwardCount = taskInfo.iItemCount;
                    boxItemInfo.CountTime = 0;
                }
                else
                {
                    //任务初始化
                    boxItemInfo.TaskId = taskId;
                    boxItemInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_UNCOMPLETE_WAIT;
                    boxItemInfo.AwardType = 0;
                    boxItemInfo.AwardCount = 0;
                    boxItemInfo.CountTime = 0;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error(kLogTag, e.Message);
            }
            return boxItemInfo;
        }
        #endregion

        #region Event
        private void TreasureBoxTipTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping on the first tick makes this timer fire only once per start.
                if (_treasureBoxTipTimer.Enabled)
                {
                    _treasureBoxTipTimer.Stop();
                }
                // The tip action runs only when the tip setting is on, the user is logged out, and
                // ReadShowMiniGuideConfig returns false.
                if (bShowTreasureBoxTip && !IsLogin && !ReadShowMiniGuideConfig())
                {
                    _showTreasureBoxTipAction?.Invoke();
                }
            }
            catch (Exception)
            {
            }
        }
        private void AwardStopReset_Tick(object sender, EventArgs e)
        {
            try
            {
                // If the user re-enters a live room within the 3 s, IsWatching becomes true and
                // this reset is skipped.
                if (!IsWatching)
                {
                    ResetAllTB();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 倒计时更新计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AwardLeftTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Ticks are skipped while a finish request is pending. The timer itself keeps
                // running, so counting resumes as soon as _canDoTask is set again.
                if (!_canDoTask)
                {
                    return;
                }
                _timeKeeping++;
                uint taskId = GetCurrentTaskId();
                TreasureBoxItemInfo boxInfo = getTreasureBoxItemInfoById(taskId);
                // When no slot matches the current id, the countdown stops, the shown time is
                // cleared and IsTimeKeeping is turned off.
                if (boxInfo == null)
                {
                    ShowTime = 0;
                    _timeKeeping = 0;
                    _awardLeftTimer.Stop();
                    IsTimeKeeping = false;
                    return;
                }
                // Example with AwardTime 600000: after tick 1, time is 1000 and ShowTime is
                // 599000. On tick 600, time reaches 600000 and the finish request is sent. With
                // AwardTime 0, the first tick already finishes the slot.
                uint time = _timeKeeping * 1000;
                if (time >= boxInfo.AwardTime)
                {
                    _timeKeeping = 0;
                    ShowTime = 0;
                    boxInfo.CountTime = 0;
                    // _timeKeeping is zeroed before pausing. If no decoded reply arrives, ticks
                    // resume after 5 s and the same slot counts down again from its full time.
                    _canDoTask = false;
                    _reqTimer.Start();
                    ReqFinishBoxTaskDataAsync(boxInfo.TaskId);
                }
                else
                {
                    // ShowTime and the slot's CountTime both hold the remaining milliseconds for
                    // display.
                    ShowTime = boxInfo.AwardTime - time;
                    boxInfo.CountTime = ShowTime;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(kLogTag, ex.Message);
            }
        }

        /// <summary>
        /// 获取任务对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private TreasureBoxItemInfo getTreasureBoxItemInfoById(uint id)
        {
            try
            {
                foreach (var item in ItemsInfo)
                {
                    if (item.TaskId == id)
                    {
                        return item;
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// 定时器，设置请求时间间隔5S
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _reqTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Fires 5 s after a finish request and re-enables ticks even when no reply came.
                // It then stops itself, so it does not repeat.
                _canDoTask = true;
                _reqTimer.Stop();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region WupFunc
        /// <summary>
        /// 请求领取宝箱奖励
        /// </summary>
        /// <param name="taskId"></param>
        public void ReqAwardBoxPrizeDataAsync(uint taskId)
        {
            try
            {
                // Repeat claims for the same task id are throttled. A repeat within 2 s is dropped
                // and the stored time is left unchanged; otherwise the time is refreshed and the
                // request is sent. For example, clicks at 0 s, 1.5 s and 2.5 s send requests at 0
                // s and 2.5 s.
                if (dictAwardBoxDateTime.ContainsKey(taskId))
                {
                    var dateTime = dictAwardBoxDateTime[taskId];
                    if ((DateTime.Now - dateTime).TotalSeconds < 2)
                    {
                        return;
                    }
                    dictAwardBoxDateTime[taskId] = DateTime.Now;
                }
                else
                {
                    dictAwardBoxDateTime.Add(taskId, DateTime.Now);
                }

                var msg = new ZENTERIX.AwardBoxPrizeReq();
                msg.tId = FXService.Instance.UserId(false);
                msg.iTaskId = System.Convert.ToInt32(taskId);
                msg.iFromType = 10;
                msg.fVersion = 1.0f;
                msg.sTime = DateTime.Now.ToString();
                // The MD5 input joins these fields in this fixed order with no separators,
                // including fields this method never sets. sTime uses the current culture's
                // default DateTime format. ReqFinishBoxTaskDataAsync builds the same string.
                string tempStr = $@"{msg.tId.lUid}{msg.lSid}{msg.lSubSid}{msg.iTaskId}{msg.sPassport}{msg.iFromType}{msg.fVersion}{msg.sTime}";
                msg.sMd5 = StringTools.GetStringMD5(ref tempStr);

                var req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket<ZENTERIX.AwardBoxPrizeReq>(msg, "huyauserui", "awardBoxPrize");
                req.eReqMode = ReqMode.REQ_ONLINE_CACHE;
                req.OnCallRsp += OnReqAwardBoxPrizeDataAction;
                NetService.Instance.Req(req);
                // The click event is reported only for slot 1.
                if (taskId == 1)
                {
                    WelriTo.ReportEvent("Click/Audience/Liveroom/TreasureChest/Get", "点击/观众端/直播间/宝箱/领取");
                }
                LogUtils.Log(kLogTag, "Req Is Sended");
            }
            catch (Exception ex)
            {
                LogUtils.Error(kLogTag, ex.Message);
            }
        }

        private void OnReqAwardBoxPrizeDataAction(TafRsp objRsp)
        {
            try
            {
                // retCode 929 posts a UserSafeVerify message on the bus and returns, leaving the
                // slots unchanged.
                if (objRsp.retCode == 929)
                {
                    LogUtils.Log(kLogTag, $"防黑产安全认证");
                    UserSafeVerify userSafeVal = new UserSafeVerify();
                    BusImpl?.PostMsg(userSafeVal);
                    return;
                }
                if (objRsp.rspPack == null)
                {
                    LogUtils.Log(kLogTag, "Pack Is Null");
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.AwardBoxPrizeRsp>(objRsp.rspPack);
                if (rsp == null)
                {
                    LogUtils.Log(kLogTag, "Pack Is Null");
                    return;
                }
                // Any decoded reply for task 1, whatever its iRspCode, records today's short date.
                // Later rebuilds today then give slot 1 a 3-minute wait, and the date is saved at
                // exit.
                if (rsp.iTaskId == 1)
                {
                    // 记录当天已领取过第一个宝箱
                    if (sFirstTreasureBoxData != DateTime.Now.ToString("d"))
                    {
                        sFirstTreasureBoxData = DateTime.Now.ToString("d");
                    }
                }

                // Code 0 marks the slot claimed with the returned item type and count. Item type 4
                // also posts UpdateTigerFood carrying the count.
                if (rsp.iRspCode == 0)
                {
                    //领取成功
                    uint taskId = System.Convert.ToUInt32(rsp.iTaskId);
                    TreasureBoxItemInfo boxInfo = getTreasureBoxItemInfoById(taskId);
                    if (boxInfo == null)
                    {
                        return;
                    }
                    boxInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
                    boxInfo.AwardType = rsp.iItemType;
                    boxInfo.AwardCount = rsp.iCount;
                    boxInfo.CountTime = 0;
                    if (rsp.iItemType == 4)
                    {
                        //处理傲娇猫喂食: 如果是道具则刷新道具数量
                        var msg = new UpdateTigerFood()
                        {
                            ChangeCount = rsp.iCount,
                        };
                        BusImpl.PostMsg(msg);
                    }
                }
                else if (rsp.iRspCode == 502)
                {
                    //(502：该任务已经领取)  任务已领取，直接将该任务显示为已领取状态
                    uint taskId = System.Convert.ToUInt32(rsp.iTaskId);
                    // Code 502 is handled as an already-claimed task: the slot shows claimed, with
                    // kWaiGuaAwardType and a zero count.
                    TreasureBoxItemInfo boxInfo = getTreasureBoxItemInfoById(taskId);
                    if (boxInfo == null)
                    {
                        LogUtils.Error(kLogTag, $"百宝箱领取异常：itemInfo == null, itemid = {taskId}");
                        return;
                    }
                    boxInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
                    boxInfo.AwardType = kWaiGuaAwardType;
                    boxInfo.AwardCount = 0;
                    boxInfo.CountTime = 0;
                }
                else
                {
                    LogUtils.Error(kLogTag, $"百宝箱领取异常：rsp.iRspCode={rsp.iRspCode}");
                }
                // Counts are recomputed after code 0, 502 or any other code. They are not
                // recomputed when a slot lookup returned early.
                CanAwardCount = GetTreasureBoxCanAwardCount();
                IsAllAwarded = IsAllTaskAwarded();
                LogUtils.Log(kLogTag, $"领取百宝箱处理完成, rsp.iRspCode={rsp.iRspCode}, Task Id={rsp.iTaskId}, rsp.iItemType = { rsp.iItemType}, rsp.iCount = {rsp.iCount}");
            }
            catch (Exception ex)
            {
                LogUtils.Error(kLogTag, ex.Message);
            }
        }

        /// <summary>
        /// 通知服务器任务完成
        /// </summary>
        /// <param name="taskId"></param>
        private void ReqFinishBoxTaskDataAsync(uint taskId)
        {
            try
            {
                var msg = new ZENTERIX.FinishTaskNoticeReq();
                msg.tId = FXService.Instance.UserId(false);
                msg.iTaskId = System.Convert.ToInt32(taskId);
                msg.iFromType = 10;
                msg.fVersion = 1.0f;
                msg.sTime = DateTime.Now.ToString();
                string tempStr = $@"{msg.tId.lUid}{msg.lSid}{msg.lSubSid}{msg.iTaskId}{msg.sPassport}{msg.iFromType}{msg.fVersion}{msg.sTime}";
                msg.sMd5 = StringTools.GetStringMD5(ref tempStr);

                var req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket<ZENTERIX.FinishTaskNoticeReq>(msg, "huyauserui", "finishTaskNotice");
                req.eReqMode = ReqMode.REQ_ONLINE_CACHE;
                // The task id travels in reqContext so the reply handler can log it even when the
                // reply packet is empty.
                req.reqContext = taskId;
                req.OnCallRsp += OnReqFinishBoxTaskDataAction;
                NetService.Instance.Req(req);
                LogUtils.Log(kLogTag, $"taskid = {taskId} , ReqFinishBoxTaskDataAsync Req Is Sended");
            }
            catch (Exception ex)
            {
                LogUtils.Error(kLogTag, ex.Message);
            }
        }

        /// <summary>
        /// 请求回调处理
        /// </summary>
        /// <param name="obj"></param>
        private void OnReqFinishBoxTaskDataAction(TafRsp obj)
        {
            try
            {
                UniPacket packet = obj.rspPack;
                // reqContext holds the uint set by ReqFinishBoxTaskDataAsync, read back through
                // its string form.
                uint TaskId = uint.Parse(obj.reqContext.ToString());
                if (packet == null)
                {
                    LogUtils.Log(kLogTag, $"TaskId = {TaskId} packet Is Null");
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.FinishTaskNoticeRsp>(packet);
                if (rsp == null)
                {
                    LogUtils.Log(kLogTag, $"TaskId = {TaskId} packet Is Null");
                    return;
                }
                // Ticks are re-enabled only once a reply decodes. Empty or undecodable replies
                // leave that to _reqTimer.
                _canDoTask = true;
                // Both 0 and 502 move the slot to completed-unclaimed. The next tick then finds
                // the following waiting slot and counts it from zero, since _timeKeeping is reset
                // here.
                if (rsp.iRspCode == 0 || rsp.iRspCode == 502)
                {
                    uint taskID = System.Convert.ToUInt32(rsp.iTaskId);
                    TreasureBoxItemInfo boxInfo = getTreasureBoxItemInfoById(taskID);
                    if (boxInfo == null)
                    {
                        return;
                    }
                    boxInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD;
                    boxInfo.AwardType = 0;
                    boxInfo.AwardCount = 0;
                    boxInfo.CountTime = 0;

                    _timeKeeping = 0;
                    CanAwardCount = GetTreasureBoxCanAwardCount();
                }
                LogUtils.Log(kLogTag, $"TaskId = {rsp.iTaskId}, TaskRspCode = {rsp.iRspCode}");
            }
            catch (Exception e)
            {
                LogUtils.Error(kLogTag, e.Message);
            }
        }

        /// <summary>
        /// 已经完成但是没有领取的任务数量
        /// </summary>
        /// <returns></returns>
        private uint GetTreasureBoxCanAwardCount()
        {
            try
            {
                uint count = 0;
                // For example, slots 1 and 2 completed-unclaimed with the rest waiting or claimed
                // gives 2.
                foreach (var item in ItemsInfo)
                {
                    if (item.TaskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD)
                    {
                        count++;
                    }
                }
                return count;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// 是否所有任务都已经领取
        /// </summary>
        /// <returns></returns>
        private bool IsAllTaskAwarded()
        {
            try
            {
                // An empty collection returns true, because no item fails the check.
                foreach (var item in ItemsInfo)
                {
                    if (item.TaskState != TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        #endregion

        #region RESET
        /// <summary>
        /// 处理百宝箱消除的事件
        /// </summary>
        private void OnCleanEvent()
        {
            try
            {
                // The count is 1 only when logged out. This matches ResetTaskItemInfo(true), which
                // makes slot 1 claimable only while IsLogin is false.
                CanAwardCount = (uint)(IsLogin ? 0 : 1);
                _timeKeeping = 0;
                ShowTime = 0;
                if (_awardLeftTimer.Enabled)
                {
                    _awardLeftTimer.Stop();
                    IsTimeKeeping = false;
                }
                // 重置任务栏
                ResetTaskItemInfo(true);
                // When watching while logged in, the rebuilt slots are replaced by the server's
                // state once its reply arrives.
                if (IsWatching && IsLogin)
                {
                    ReqTreasureBoxInfoDataAsyncV2();
                    
                }

                LogUtils.Log(kLogTag, $"Clean Event Arrived");
            }
            catch (Exception ex)
            {
                LogUtils.Error(kLogTag, ex.Message);
            }
        }
        /// <summary>
        /// 重置全部时间/隐藏
        /// </summary>
        public void ResetAllTB()
        {
            try
            {
                // Clears both counts, stops the countdown, finish-pause and tip timers, rebuilds
                // all six slots as waiting, and resets the prize images.
                CanAwardCount = 0;
                _timeKeeping = 0;
                ShowTime = 0;
                if (_awardLeftTimer.Enabled)
                {
                    _awardLeftTimer.Stop();
                    IsTimeKeeping = false;
                }
                if (_reqTimer.Enabled)
                {
                    _reqTimer.Stop();
                }
                if (_treasureBoxTipTimer.Enabled)
                {
                    _treasureBoxTipTimer.Stop();
                }
                // 重置任务栏
                 ResetTaskItemInfo(false);
                ResetImage();
                LogUtils.Log(kLogTag, "ResetAllTB Is Successed");
            }
            catch (Exception ex)
            {
                LogUtils.Error(kLogTag, ex.Message.ToString());
            }
        }

        /// <summary>
        /// 重置除了第一坑外的全部东西
        /// </summary>
        public void ResetExceptFirstTB()
        {
            try
            {
                // Unlike ResetAllTB, this leaves the tip timer running and rebuilds the slots with
                // firstUnAward true, so slot 1 is claimable when logged out. CanAwardCount is set
                // to 1.
                CanAwardCount = 1;
                _timeKeeping = 0;
                ShowTime = 0;
                // 重置任务栏
                ResetTaskItemInfo(true);
                if (_awardLeftTimer.Enabled)
                {
                    _awardLeftTimer.Stop();
                    IsTimeKeeping = false;
                }
                if (_reqTimer.Enabled)
                {
                    _reqTimer.Stop();
                }
                ResetImage();
                LogUtils.Log(kLogTag, "ResetExceptFirstTB Is Successed");
            }
            catch (Exception ex)
            {
                LogUtils.Error(kLogTag, ex.Message);
            }
        }
        private void ResetImage()
        {
            try
            {
                // TaskInfoToPrizeImage.ResetImage is queued onto the UI thread asynchronously, so
                // it may run after this method has returned.
                Helper.InvokeOnUIAsync(() =>
                {
                    TaskInfoToPrizeImage.ResetImage();
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// 重置任务栏信息
        /// </summary>
        /// <param name="firstUnAward"></param>
        private void ResetTaskItemInfo(bool firstUnAward)
        {
            try
            {
                // infoAward has iStat 0, which CreateTreasureBoxItemInfo maps to waiting.
                // infoUnAward has iStat 1, which maps to completed-unclaimed.
                var infoAward = new ZENTERIX.BoxTaskInfo()
                {
                    iStat = 0,
                    iItemType = 0,
                    iItemCount = 0,
                };
                var infoUnAward = new ZENTERIX.BoxTaskInfo()
                {
                    iStat = 1,
                    iItemType = 0,
                    iItemCount = 0,
                };
                var taskItemInfo = new ObservableCollection<TreasureBoxItemInfo>();
                // Slot 1 starts claimable only when firstUnAward is true and the user is logged
                // out; every other slot starts waiting. For example, logged out with firstUnAward
                // true gives slot 1 claimable and slots 2 to 6 waiting.
                for (uint i = 1; i <= 6; i++)
                {
                    if (i == 1
                        && !IsLogin
                        && firstUnAward)
                    {
                        taskItemInfo.Add(CreateTreasureBoxItemInfo(i, infoUnAward));
                    }
                    else
                    {
                        taskItemInfo.Add(CreateTreasureBoxItemInfo(i, infoAward));
                    }
                }
                // A new collection is assigned through Set instead of editing the old one, so
                // bindings see a single ItemsInfo change.
                ItemsInfo = taskItemInfo;
            }
            catch (Exception ex)
            {
                LogUtils.Error(kLogTag, ex.Message);
            }
        }
        #endregion

        #region LocalData
        public bool bShowTreasureBoxTip = true;
        private string sFirstTreasureBoxData = "";

        /// <summary>
        /// 读取用户设置
        /// </summary>
        private void ReadTreasureBoxSetting()
        {
            try
            {
                // A missing or empty file keeps the field defaults: the tip is shown and no
                // first-claim date is set. A read or parse error is swallowed before either field
                // changes, with the same result.
                string filePath = FXService.Instance.AppConfigPath + @"WatchRoom\treasure_box.json";
                if (File.Exists(filePath))
                {
                    string str = "";
                    using (StreamReader streamReader = new StreamReader(filePath))
                    {
                        str = streamReader.ReadToEnd();
                    }
                    if (string.IsNullOrEmpty(str))
                    {
                        return;
                    }
                    var tempModel = JsonSerializer.Deserialize<LocalTreasureBoxSetting>(str);
                    bShowTreasureBoxTip = tempModel.ShwoTreasureBoxTip;
                    // Both values are read back from the same model type that
                    // SaveFirstTreasureBoxDataConfig serializes.
                    sFirstTreasureBoxData = tempModel.FirstTreasureBoxData;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 保存用户设置
        /// </summary>
        private void SaveFirstTreasureBoxDataConfig()
        {
            try
            {
                var model = new LocalTreasureBoxSetting()
                {
                    ShwoTreasureBoxTip = bShowTreasureBoxTip,
                    FirstTreasureBoxData = sFirstTreasureBoxData
                };
                string dirPath = FXService.Instance.AppConfigPath + @"WatchRoom";
                // CreateDirectory succeeds even when the folder already exists, and StreamWriter
                // replaces any earlier file content. Errors are swallowed, so a failed write at
                // exit leaves the previous file as it was.
                Directory.CreateDirectory(dirPath);
                string filePath = Path.Combine(dirPath, "treasure_box.json");
                string json = JsonSerializer.Serialize(model);
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    sw.Write(json);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 读取MiniGuide是否已经显示
        /// </summary>
        private bool ReadShowMiniGuideConfig()
        {
            return true;
        }
        #endregion

        #region NotifyShow

        /// <summary>
        /// 发送消息显示/隐藏宝箱
        /// </summary>
        /// <param name="bVisible"></param>
        private void NotifyShowExtraBox(bool bVisible, int weight, int id)
        {
            try
            {
                // Visibility, weight and id are passed to ExtraBtnsMgrModel with a fixed first
                // argument of 1. Exceptions are ignored.
                Module.MoreButton.ViewModel.ExtraBtnsMgrModel.Instance.ShowExtraButton(1, bVisible, weight, id);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region top right box

        /// <summary>
        /// 宝箱子任务列表，项目自定义数据结构
        /// </summary>
        private ObservableCollection<TopRightBoxItemInfo> _trBoxItemsInfo = new ObservableCollection<TopRightBoxItemInfo>();

        /// <summary>
        /// 宝箱子任务列表，项目自定义数据结构
        /// </summary>
        public ObservableCollection<TopRightBoxItemInfo> TrBoxItemsInfo {
            get => _trBoxItemsInfo;
            set => Set(nameof(TrBoxItemsInfo), ref _trBoxItemsInfo, value);
        }

        /// <summary>
        /// 显示从屏幕右上角弹出的宝箱
        /// </summary>
        private bool _showTrBox;
        /// <summary>
        /// 显示从屏幕右上角弹出的宝箱
        /// </summary>
        public bool ShowTrBox {
            get => _showTrBox;
            set => Set(nameof(ShowTrBox), ref _showTrBox, value);
        }

        /// <summary>
        /// 是否处于开播状态
        /// </summary>
        private bool _isLiving;
        /// <summary>
        /// 是否处于开播状态
        /// </summary>
        public bool IsLiving {
            get => _isLiving;
            set {
                // Mirrors the IsLogin setter, so ShowTrBox follows whichever of the two flags
                // changes last.
                if (Set(nameof(IsLiving), ref _isLiving, value)) {
                    ShowTrBox = _isLiving && _isLogin ? true : false;
                }
            }
        }

        /// <summary>
        /// 请求宝箱数据
        /// </summary>
        public void ReqTreasureBoxInfoDataAsyncV2()
        {
            try
            {
                var msg = new ZENTERIX.WholeBoxInfoReq();
                msg.tId = FXService.Instance.UserId(false);
                // The room ids come from the last BeginLiving enter message; after leaving a room
                // they are zero.
                msg.lPid = lCurPid;
                msg.iGameId = iCurGameId;
                msg.iFromType = 9;

                var req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket<ZENTERIX.WholeBoxInfoReq>(msg, "wupui", "getWholeBoxInfo");
                // No request mode is set here, unlike the claim and finish requests. The reply
                // goes to OnReqTreasureBoxInfoDataActionV2.
                req.OnCallRsp += OnReqTreasureBoxInfoDataActionV2;
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 请求宝箱数据回调V2
        /// </summary>
        /// <param name="obj"></param>
        private void OnReqTreasureBoxInfoDataActionV2(TafRsp obj)
        {
            // Both lists are built off the UI thread and applied together inside InvokeOnUIAsync.
            // A list left null means the current one is kept.
            ObservableCollection<TreasureBoxItemInfo> vTempItemInfo = null;
            ObservableCollection<TopRightBoxItemInfo> vTempNewItemInfo = null;
            try
            {
                // Any transport or return-code failure returns before the UI step, so the current
                // slots and top-right boxes stay as they are.
                if (obj.iSuccess != 0
                    || obj.rspPack == null
                    || obj.retCode != 0)
                {
                    LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}, obj.retCode={obj.retCode}");
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.WholeBoxInfoRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError($"rsp == null");
                    return;
                }
                if (rsp.iReturnCode != 0)
                {
                    LogHelper.LogError($"返回码：iReturnCode={rsp.iReturnCode}");
                    return;
                }
                if (rsp.tUserBox != null)
                {
                    // Slots 1 to 6 come from tTask1 to tTask6. A null task still yields a slot,
                    // with only AwardTime set.
                    vTempItemInfo = new ObservableCollection<TreasureBoxItemInfo>()
                    {
                        CreateTreasureBoxItemInfo(1, rsp.tUserBox.tTask1),
                        CreateTreasureBoxItemInfo(2, rsp.tUserBox.tTask2),
                        CreateTreasureBoxItemInfo(3, rsp.tUserBox.tTask3),
                        CreateTreasureBoxItemInfo(4, rsp.tUserBox.tTask4),
                        CreateTreasureBoxItemInfo(5, rsp.tUserBox.tTask5),
                        CreateTreasureBoxItemInfo(6, rsp.tUserBox.tTask6),
                    };
                }
                if (rsp.vTopRightBox != null && rsp.vTopRightBox.Count > 0)
                {
                    vTempNewItemInfo = new ObservableCollection<TopRightBoxItemInfo>();
                    foreach (var info in rsp.vTopRightBox)
                    {
                        TopRightBoxItemInfo boxInfo = new TopRightBoxItemInfo();
                        // For top-right entries, iStat 0 becomes finished, 2 becomes received, and
                        // any other state is left out of the list. For example, entries with
                        // states 0, 1 and 2 give two items.
                        if (info.iStat == 0)
                        {
                            //完成状态
                            boxInfo.TaskState = TopRightBoxItemInfo.BoxTaskState.E_CUSTOMBOX_FINISH;
                        }
                        else if (info.iStat == 2)
                        {
                            //已领取状态
                            boxInfo.TaskState = TopRightBoxItemInfo.BoxTaskState.E_CUSTOMBOX_RECEIVED;
                        }
                        else
                        {
                            //忽略其他状态
                            continue;
                        }

                        if (info.mExtends != null && info.mExtends.Count > 0)
                        {
                            foreach (var key in info.mExtends.Keys)
                            {
                                // Only the sADTaskId key is used. It marks the item as an ad task
                                // and supplies the id that ChangeAdBoxTaskState later matches.
                                if (key == "sADTaskId")
                                {
                                    boxInfo.BShowAdTitle = true;
                                    boxInfo.TaskId = info.mExtends[key];
                                }
                            }
                        }

                        vTempNewItemInfo.Add(boxInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            // Reached after success or after a caught exception. In the exception case, any list
            // that was already fully built is still applied.
            Helper.InvokeOnUIAsync(() =>
            {
                if (vTempItemInfo != null)
                {
                    ItemsInfo = vTempItemInfo;
                    CanAwardCount = GetTreasureBoxCanAwardCount();
                    IsAllAwarded = IsAllTaskAwarded();
                    // Recounts against the new slots and restarts the countdown from the first
                    // waiting slot.
                    StartTreasureBoxTask();
                }

                if (vTempNewItemInfo != null)
                {
                    TrBoxItemsInfo = vTempNewItemInfo;
                }
                LogHelper.LogInfo($"ItemsInfo.Count={ItemsInfo.Count}, TrBoxItemsInfo.Count={TrBoxItemsInfo.Count}");
            });
        }

        /// <summary>
        /// 更改存在的任务状态
        /// </summary>
        /// <param name="taskId">任务id</param>
        public void ChangeAdBoxTaskState(string taskId)
        {
            try
            {
                // Only the first item whose TaskId equals the string is marked received. When
                // nothing matches, no item changes.
                foreach (var item in TrBoxItemsInfo)
                {
                    if (item.TaskId == taskId)
                    {
                        item.TaskState = TopRightBoxItemInfo.BoxTaskState.E_CUSTOMBOX_RECEIVED;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 广告互动奖励任务请求时用到的值，1：看视频轮次
        /// </summary>
        private int _iOpType = 2;
        /// <summary>
        /// ClearTempVar restores op type 2 and round 0. A GetNextVedioReq with a task id switches
        /// them to 1 and the requested round.
        /// </summary>
        private int _iRoundLoopStart = 0;
        /// <summary>
        /// 清空临时变量
        /// </summary>
        public void ClearTempVar()
        {
            _iOpType = 2;
            _iRoundLoopStart = 0;
            // With _sTaskId cleared, PostAdInfoToApplet drops ad data until LoadAdvertiseCfg
            // stores a new id.
            _sTaskId = "";
        }

        #region 广告互动奖励任务流程
        /// <summary>
        /// 广告互动奖励任务请求时用到的值
        /// </summary>
        private string _sTaskId = "";
        private int _iCode = 0;
        private readonly object _advertiseLock = new object();
        private IModulePlugin _advertisePlugin;

        /// <summary>
        /// 加载广告配置
        /// </summary>
        public void LoadAdvertiseCfg(string taskId, int iCode)
        {
            try
            {
                // Task id and code are stored first, because PostAdInfoToApplet reads both later
                // to build the ad info and the getADTask request.
                _sTaskId = taskId;
                _iCode = iCode;

                // Under the lock, the plugin is loaded once and then reused; a null load result is
                // retried on the next call. Each query is also sent under the same lock.
                lock (_advertiseLock)
                {
                    if (_advertisePlugin == null)
                    {
                        _advertisePlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                    }
                    var busData = new Dictionary<string, object>()
                    {
                        {"QueryAd_Video", null}
                    };
                    _advertisePlugin?.SetBusData(busData);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// app返回广告数据抛bus，传递到JS
        /// </summary>
        /// <param name="rsp"></param>
        public void PostAdInfoToApplet(AdvertiseJce rsp)
        {
            try
            {
                // Only AdReqType 2 with a non-empty info map and a stored task id is handled.
                // Anything else returns without sending a request.
                if (rsp == null || rsp.AdReqType != 2)
                {
                    return;
                }
                if (rsp.MapAllAdvertiseInfo == null)
                {
                    return;
                }
                if (rsp.MapAllAdvertiseInfo.Count <= 0)
                {
                    return;
                }
                if (_sTaskId == "")
                {
                    return;
                }
                // Only the entry under key 5 is read, and only the first ad in its map is used.
                if (rsp.MapAllAdvertiseInfo.ContainsKey(5))
                {
                    var adItemInfo = rsp.MapAllAdvertiseInfo[5];
                    if (adItemInfo != null)
                    {
                        var adMap = adItemInfo.MapAdvertiseInfo;
                        if (adMap != null && adMap.Count > 0)
                        {
                            var tempAd = adMap.First();
                            var tempAdItemInfo = tempAd.Value;
                            if (tempAdItemInfo != null)
                            {
                                var adInfo = new AdVideoInfo();
                                adInfo.lUid = FXService.Instance.lUid;
                                adInfo.sTaskId = _sTaskId;
                                adInfo.Id = tempAdItemInfo.Id;
                                adInfo.ImageUrl = tempAdItemInfo.ImageUrl;
                                adInfo.IconUrl = tempAdItemInfo.IconUrl;
                                adInfo.Title = tempAdItemInfo.Title;
                                adInfo.InteractionType = tempAdItemInfo.InteractionType;
                                adInfo.LandingUrl = tempAdItemInfo.LandingUrl;
                                adInfo.Se = tempAdItemInfo.Se;
                                adInfo.VideoUrl = tempAdItemInfo.VideoUrl;
                                adInfo.Brand = tempAdItemInfo.Brand;
                                //传给服务器，转成秒
                                adInfo.VideoDuration = tempAdItemInfo.VideoDuration / 1000;
                                adInfo.iMode = 1;
                                adInfo.iCode = _iCode;

                                var msg = new ZENTERIX.GetADTaskReq();
                                msg.tId = FXService.Instance.UserId(false);
                                msg.iBusiness = 1;
                                msg.sTaskId = _sTaskId;
                                msg.iOpType = _iOpType;   //1：看视频轮次
                                msg.iRoundLoopStart = _iRoundLoopStart;

                                var req = new TafReq();
                                req.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetADTaskReq>(msg, "wupui", "getADTask");
                                req.OnCallRsp += OnReqGetADTask;
                                // adInfo travels in reqContext so OnReqGetADTask can attach it to
                                // the bus message it posts.
                                req.reqContext = adInfo;
                                NetService.Instance.Req(req);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 服务器返回广告数据抛bus，传递到JS
        /// </summary>
        /// <param name="obj"></param>
        private void OnReqGetADTask(TafRsp obj)
        {
            if (obj.iSuccess != 0
                || obj.rspPack == null
                || obj.retCode != 0)
            {
                LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}, obj.retCode={obj.retCode}");
                return;
            }
            var rsp = WupHelper.PacketToResp<ZENTERIX.GetADTaskRsp>(obj.rspPack);
            if (rsp == null)
            {
                LogHelper.LogError($"rsp == null");
                return;
            }
            try
            {
                var responseObj = new GetAdvertisementMsg();
                VelreNex.WelriVo.AdAwardInfo info = new VelreNex.WelriVo.AdAwardInfo();
                responseObj.VideoInfo = (AdVideoInfo)obj.reqContext;
                info.Round = rsp.iRound;
                info.RoundMax = rsp.iRoundMax;
                info.AwardDesc = rsp.sAwardDesc;
                // The top-right ad box is marked received when the rounds are used up or none
                // exist. For example, Round 4 with RoundMax 3 marks it, Round 2 with RoundMax 3
                // does not, and RoundMax 0 always does.
                if (info.Round > info.RoundMax || info.RoundMax == 0)
                {
                    ChangeAdBoxTaskState(responseObj.VideoInfo.sTaskId);
                }
                // Each award key becomes one gift entry keyed the same way, and only key 4 gets an
                // image URL from the prop lookup. The map is created on first use, so a reply with
                // no awards leaves AwardGiftMap as AdAwardInfo set it.
                foreach (var kv in rsp.mAward)
                {
                    var gift = new AwardGiftInfo();
                    gift.AwardNum = kv.Value;
                    if (kv.Key == 4)
                    {
                        gift.AwardImgUrl = CommonDataModel.Instance.GetPropUriById(kv.Key);
                    }
                    if (info.AwardGiftMap == null)
                    {
                        info.AwardGiftMap = new Dictionary<int, AwardGiftInfo>();
                    }
                    info.AwardGiftMap.Add(kv.Key, gift);
                }
                responseObj.AwardInfo = info;
                BusImpl?.PostMsg(responseObj);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 发送广告唯一id以及任务ID给服务器
        /// </summary>
        /// <param name="uuid"></param>
        public void SendAwardAdTask(string uuid, string taskId)
        {
            try
            {
                var msg = new ZENTERIX.AwardADTaskReq();
                msg.tId = FXService.Instance.UserId(false);
                msg.iBusiness = 1;
                // The request carries the stored _sTaskId. The taskId argument goes only into
                // reqContext, for OnReqAwardADTask to pass on.
                msg.sTaskId = _sTaskId;
                msg.iOpType = _iOpType;
                msg.sADuuid = uuid;
                msg.iRoundLoopStart = _iRoundLoopStart;
                var req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket<ZENTERIX.AwardADTaskReq>(msg, "wupui", "awardADTask");
                req.OnCallRsp += OnReqAwardADTask;
                req.reqContext = taskId;
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 请求广告之后就抛bus到小助手刷箱子状态
        /// </summary>
        /// <param name="obj"></param>
        private void OnReqAwardADTask(TafRsp obj)
        {
            if (obj.iSuccess != 0
                || obj.rspPack == null
                || obj.retCode != 0)
            {
                LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}, obj.retCode={obj.retCode}");
                return;
            }
            var rsp = WupHelper.PacketToResp<ZENTERIX.AwardADTaskRsp>(obj.rspPack);
            if (rsp == null)
            {
                LogHelper.LogError($"rsp == null");
                return;
            }
            // On success, the ad config is reloaded with the task id from reqContext and the
            // returned iCode, which sends a fresh video query to the plugin.
            LoadAdvertiseCfg((string)obj.reqContext, rsp.iCode);
        }
        #endregion

        #region 灰度方案 大促海外期间 控制档新百宝箱模块展示
        public Action<bool> TreasureBoxActGrayFilter { get ; set ; }
        public bool TreasureBoxActGrayFilterResult = false;
        public void InitTreasureBoxActGrayFilter(bool result)
        {
            // Stores the result for later readers and notifies any subscriber straight away.
            TreasureBoxActGrayFilterResult = result;
            TreasureBoxActGrayFilter?.Invoke(result); 
        }

        #endregion

        #endregion
    }
}
