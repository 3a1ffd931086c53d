/*
 * Drives a treasure-box panel of six timed tasks for the live room, kept in one shared view model.
 * Room-enter messages and login changes decide whether box states are loaded from the server or
 * reset locally, and a server clean signal rebuilds them. A one-second timer counts down the first
 * waiting box. When that box's time is up, the code reports the finished task, and a later click
 * claims the prize. The timer ticks, response handlers and reset methods all share ItemsInfo,
 * _timeKeeping and _canDoTask. The date the first box was claimed is kept in a local setting and
 * decides whether box 1 needs a countdown.
 */
using System;
using System.Windows;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Media.Animation;
using System.Timers;
using Zenterix.RoomExtra.TreasureBox.Struct;
using Zenterix.RoomExtra.TreasureBox.Convert;
using Zenterix.RoomExtra.TreasureBox.LocalProtocol;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using System.Runtime.CompilerServices;
using BelvaTra.Net;
using Zenterix.MsgBus;
using BelvaTra.Kit;
using Zenterix.RoomExtra.UPLoad;
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.TreasureBox
{
    /// <summary>
    /// Single instance, reached through Instance(); the constructor is private so every caller
    /// shares one set of timers and box states.
    /// </summary>
    class TreasureBoxViewModel : ViewModelBase
    {
        /// <summary>
        /// Interval in milliseconds of the tip timer; its tick stops the timer, so the check runs
        /// once per start.
        /// </summary>
        public const uint kTreasureBoxTipTime = 2000;

        // 新手宝箱
        public const uint kFirstTimeStep = 3 * 60 * 1000;

        /// <summary>
        /// AwardTime used for box 1 when the saved claim date is not today, so its countdown ends
        /// on the first one-second tick.
        /// </summary>
        public const uint kFirstTimeStepZero = 0;

        // 其他宝箱
        const uint kOtherTimeStep = 10 * 60 * 1000;

        // 防止GetUserTidEx接口异常，导致订单一直无法解除  ，超时检测机制，进入前设置5s后定时器，若这段时间timer没有被stop，
        // 强制解除计时器，(第二宝箱后)下次进入后才开启timer
        // 连续进入房间都会受到这些影响，所以后台最好在切换的时候主动解除
        const uint kTimeOutStep = 5 * 1000;

        /// <summary>
        /// AwardType stored on a box when the server answers with TIME_STATE_TO_BIG;
        /// getAnimationPath maps this value to the green animation.
        /// </summary>
        const int kWaiGuaAwardType = -1;
        /// <summary>
        /// Item type ids compared with the award type from the server to pick the bean thresholds
        /// below.
        /// </summary>
        const int kItemTypeSilverBean = 8;
        const int kItemTypeGoldBean = 9;

        /// <summary>
        /// Counts at or above these limits choose the gold animation, lower ones the green one: 500
        /// beans give gold and 499 give green; 66 props give gold.
        /// </summary>
        const uint kBeanCountLimit = 500;
        const uint kPropCountLimit = 66;
        /// <summary>
        /// Created lazily by Instance() and then reused.
        /// </summary>
        static TreasureBoxViewModel _instance;

        /// <summary>
        /// Seconds counted for the current box; AwardLeftTimer_Tick multiplies it by 1000 to
        /// compare with the box's AwardTime in milliseconds.
        /// </summary>
        uint _timeKeeping = 0;
        /// <summary>
        /// Gate for the countdown ticks: false from the moment a finish request is sent until its
        /// response arrives or _reqTimer fires.
        /// </summary>
        bool _canDoTask = true;
        /// <summary>
        /// One-second countdown timer that drives AwardLeftTimer_Tick.
        /// </summary>
        Timer _awardLeftTimer = new Timer();
        /// <summary>
        /// Fires kTimeOutStep after a finish request and reopens _canDoTask, so a lost response
        /// cannot stop the countdown for good.
        /// </summary>
        Timer _reqTimer = new Timer();
        public Timer _treasureBoxTipTimer = new Timer();
        /// <summary>
        /// One-shot delay after the stream stops; if the user is still not watching when it fires,
        /// every box is reset.
        /// </summary>
        public Timer _stopVideoTimer = new Timer();

        /// <summary>
        /// Loaded from and saved back to the local treasure-box setting together with
        /// sFirstTreasureBoxData.
        /// </summary>
        public bool bShowTreasureBoxTip = true;
        /// <summary>
        /// Short date string, in the "d" format of the current culture, of the day box 1 was last
        /// claimed. CreateTreasureBoxItemInfo compares it with today to choose box 1's countdown.
        /// </summary>
        private string sFirstTreasureBoxData = "";

        #region 单利处理
        public static TreasureBoxViewModel Instance()
        {
            return _instance ?? (_instance = new TreasureBoxViewModel());
        }

        /// <summary>
        /// Invoked by TreasureBoxTipTimer_Tick when its display conditions hold.
        /// </summary>
        public Action ShowTreasureBoxTipAction { get; set; }
        #endregion

        #region 属性

        #region X箱ItemsInfo
        /// <summary>
        /// The handlers usually replace this collection as a whole through the setter, but award
        /// and reset code also changes the items in place.
        /// </summary>
        ObservableCollection<TreasureBoxItemInfo> _itemsInfo = new ObservableCollection<TreasureBoxItemInfo>();
        public ObservableCollection<TreasureBoxItemInfo> ItemsInfo
        {
            get
            {
                return _itemsInfo;
            }
            set
            {
                Set("ItemsInfo", ref _itemsInfo, value);
            }
        }
        #endregion

        #region X箱IsWatching
        bool _isWatching = false;
        public bool IsWatching
        {
            get { return _isWatching; }
            set { Set("IsWatching", ref _isWatching, value); }
        }
        #endregion

        #region X箱CanAwardCount
        /// <summary>
        /// Starts at 1, matching the first box being open for a user who is not logged in.
        /// </summary>
        uint _canAwardCount = 1;
        /// <summary>
        /// 可领取的宝箱的数量
        /// 为0， 则总数
        /// 非0， 则为具体数量
        /// </summary>
        public uint CanAwardCount
        {
            get { return _canAwardCount; }
            set { Set("CanAwardCount", ref _canAwardCount, value); }
        }
        #endregion

        #region X箱IsAllAwarded

        bool _isAllAwarded = false;
        /// <summary>
        /// 全部领取
        /// </summary>
        public bool IsAllAwarded
        {
            get { return _isAllAwarded; }
            set { Set("IsAllAwarded", ref _isAllAwarded, value); }
        }
        #endregion

        #region X箱IsTimeKeeping
        bool _isTimeKeeping = false;
        /// <summary>
        /// 是否正在倒计时
        /// </summary>
        public bool IsTimeKeeping
        {
            get { return _isTimeKeeping; }
            set { Set("IsTimeKeeping", ref _isTimeKeeping, value); }
        }

        #endregion

        #region X箱showTime
        /// <summary>
        /// Milliseconds left for the current box; AwardLeftTimer_Tick sets it to AwardTime minus
        /// elapsed time, and resets set it to 0.
        /// </summary>
        uint _showTime;
        public uint ShowTime
        {
            get { return _showTime; }
            set
            {
                // 没有修改，则不通知UI线程
                Set("ShowTime", ref _showTime, value);
            }
        }
        #endregion

        // 已登录
        bool _isLogin;
        public bool IsLogin
        {
            get { return _isLogin; }
            set { Set("IsLogin", ref _isLogin, value); }

        }
        #endregion

        #region 构造函数
        /// <summary>
        /// The order of these steps matters. InitializeLoginProxy sets IsLogin, and
        /// ReadTreasureBoxSetting loads the saved claim date. Both must run before
        /// ResetTaskItemInfo, which reads them to build the first six boxes.
        /// </summary>
        private TreasureBoxViewModel()
        {
            InitializeAction();
            InitializeLoginProxy();

            _awardLeftTimer.Interval = 1000;
            _awardLeftTimer.Elapsed += AwardLeftTimer_Tick;

            // The request timer keeps the default AutoReset, so _reqTimer_Tick stops it itself.
            _reqTimer.Interval = kTimeOutStep;
            _reqTimer.Elapsed += _reqTimer_Tick;

            ReadTreasureBoxSetting();
            _treasureBoxTipTimer.Interval = kTreasureBoxTipTime;
            _treasureBoxTipTimer.Elapsed += TreasureBoxTipTimer_Tick;

            // Built after login state and settings are known: when not logged in, box 1 starts as
            // complete but unclaimed.
            ResetTaskItemInfo();

            // AutoReset is off, so each Start gives one tick three seconds later.
            _stopVideoTimer.AutoReset = false;
            _stopVideoTimer.Interval = 3 * 1000;
            _stopVideoTimer.Elapsed += AwardStopReset_Tick;

            // Saves the setting when the application exits, as well as from the finalizer.
            MsgBus.MsgBusImpl.AppExitedAct += _onAppExited;
        }

        ~TreasureBoxViewModel()
        {
            SaveFirstTreasureBoxDataConfig();
        }

        private void _onAppExited()
        {
            SaveFirstTreasureBoxDataConfig();
        }


        /// <summary>
        /// Acts only on a GetLivingInfoRsp. A logged-in user gets the real box states from the
        /// server. Otherwise the boxes are rebuilt so that only box 1 is claimable.
        /// </summary>
        public void DoStart(object o)
        {
            if(o is ZENTERIX.GetLivingInfoRsp)
            {
                IsWatching = true;
                if (CenterInfo.Instance.UserInfo.bLogined)
                {
                    ReqTreasureBoxInfoDataAsync();
                }
                else
                {
                    // 需重置新手宝箱
                    ResetExceptFirstTB();
                }
            }
        }

        private void InitializeAction()
        {
            // Handles LoadTreasureBox messages. The activity button is shown in every case.
            // Entering a room that is live starts the boxes. Any other case marks the user as not
            // watching and starts the delayed reset.
            UIDispatcher.Instance.RegisterAsync(typeof(Zenterix.RoomExtra.UPLoad.LoadTreasureBox).ToString(), (obj) =>
            {
                try
                {
                    Zenterix.RoomExtra.UPLoad.LoadTreasureBox param = obj as Zenterix.RoomExtra.UPLoad.LoadTreasureBox;

                    if (param != null)
                    {
                        NotifyShowActivityButtons(true);

                        if (param.bEnter)
                        {
                            ZENTERIX.GetLivingInfoRsp livingInfo = param.objLivingInfo as ZENTERIX.GetLivingInfoRsp;
                            if (null != livingInfo && livingInfo.bIsLiving != 0)
                            {
                                // Cancels a pending reset from an earlier stop, so moving into a
                                // live room keeps the boxes that are about to be loaded.
                                _stopVideoTimer.Stop();

                                DoStart(livingInfo);
                                return;
                            }
                        }

                        IsWatching = false;
                        OnLivingStopEvent();
                    }
                }
                catch
                {
                }
            })
            ;
            // Registers for the box-clean signal on the scheduler from SchedulerHelper, passing a
            // lambda that reads IsWatching each time it is called.
            Task.Factory.StartNew(() =>
            {
                NetImpl.RegisterSignal((int)(Zenterix.RoomExtra.EventView.ESignal.eSignal_BoxTaskClean),
                    OnBoxTaskCleanNotice, () => IsWatching);
            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);


        }

        /// <summary>
        /// The payload is not read; any clean signal triggers the full rebuild in OnCleanEvent.
        /// </summary>
        private void OnBoxTaskCleanNotice(List<byte> bytes)
        {
            try
            {
                OnCleanEvent();
            }
            catch (Exception)
            {

            }

        }



        private void InitializeLoginProxy()
        {
            try
            {
                LoginService.Instance.LoginStateChanged += OnLoginStateChange;

                // Seeds IsLogin from the current user info, because LoginStateChanged only reports
                // later changes.
                IsLogin = CenterInfo.Instance.UserInfo.bLogined;
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        private void OnLoginStateChange(BelvaTra.Login.LoginContext param)
        {
            try
            {
                // A null context is ignored, so login state and boxes stay unchanged.
                if (param == null) return;

                if (param.bLogined)
                {
                    OnEventLoginSuccess();
                }
                else
                {
                    OneLoginOutEvent();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// On login, a pending tip is cancelled. A user who is watching gets the server state. A
        /// user outside a live room gets every box reset on the UI thread.
        /// </summary>
        private void OnEventLoginSuccess()
        {
            try
            {
                IsLogin = true;

                if (_treasureBoxTipTimer.Enabled)
                {
                    _treasureBoxTipTimer.Stop();
                }
                if (IsWatching)
                {
                    ReqTreasureBoxInfoDataAsync();
                }
                else
                {
                    // 其他界面不登录的时候，不出现新手宝箱
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        ResetAllTB();
                    });

                }
                string log = string.Format("Login Successed And IsWatching Is {0}",
                    IsWatching.ToString());

                Logging.Impl.Info(log);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Logout runs on the UI thread. A user who is watching keeps box 1 open for claiming;
        /// otherwise every box is reset.
        /// </summary>
        private void OneLoginOutEvent()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    IsLogin = false;

                    if (IsWatching)
                    {
                        ResetExceptFirstTB();
                    }
                    else
                    {
                        ResetAllTB();
                    }
                });

                Logging.Impl.Info("Login Out");
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Stop followed by Start restarts the three-second window, so repeated stop events push
        /// the reset back instead of stacking.
        /// </summary>
        private void OnLivingStopEvent()
        {
            try
            {
                IsWatching = false;
                _stopVideoTimer.Stop();
                _stopVideoTimer.Start();
                Logging.Impl.Info("Living Is Stoped");
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }
        #endregion

        #region 请求-获取X箱信息
        /// <summary>
        /// Sends the box-info request for the current user; the reply is handled in
        /// OnReqTreasureBoxInfoDataAction through ActOnCall.
        /// </summary>
        public void ReqTreasureBoxInfoDataAsync()
        {
            try
            {
                ZENTERIX.GetUserBoxInfoReq req = new ZENTERIX.GetUserBoxInfoReq();
                req.tId = CenterInfo.Instance.UserId();

                NetImpl.Req(new TafReq()
                {
                    Pack = Wup.WupHelper.MakeupPacket(req, "huyauserui", "getUserBoxInfo"),
                    eReqMode = ReqMode.CareResult,
                    ActOnCall = (p, id, unpack, context) =>
                    {
                        OnReqTreasureBoxInfoDataAction(p);
                    },
                });

                Logging.Impl.Info("Req Is Sended");
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Turns the server reply into six boxes, numbered 1 to 6 from tTask1 to tTask6. A reply
        /// for a different uid than the current user, such as after an account switch, is dropped.
        /// </summary>
        private void OnReqTreasureBoxInfoDataAction(Wup.UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    Logging.Impl.Info("Pack Is Null");
                    return;
                }
                ZENTERIX.GetUserBoxInfoRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetUserBoxInfoRsp>(pack);
                if(rsp == null || rsp.lUid != CenterInfo.Instance.UserId().lUid)
                {
                    Logging.Impl.Info("Rsp is Error");
                    return;
                }

                // The new list is built off the UI thread and only swapped in on it, so bound
                // views never see a half-filled collection.
                ObservableCollection<TreasureBoxItemInfo> vTemp = new ObservableCollection<TreasureBoxItemInfo>();
                vTemp.Add(CreateTreasureBoxItemInfo(1, rsp.tTask1));
                vTemp.Add(CreateTreasureBoxItemInfo(2, rsp.tTask2));
                vTemp.Add(CreateTreasureBoxItemInfo(3, rsp.tTask3));
                vTemp.Add(CreateTreasureBoxItemInfo(4, rsp.tTask4));
                vTemp.Add(CreateTreasureBoxItemInfo(5, rsp.tTask5));
                vTemp.Add(CreateTreasureBoxItemInfo(6, rsp.tTask6));

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    ItemsInfo = vTemp;

                    // The counts and the countdown must follow the swap, because they read the
                    // ItemsInfo that was just assigned.
                    CanAwardCount = GetTreasureBoxCanAwardCount();
                    IsAllAwarded = IsAllTaskAwarded();

                    StartTreasureBoxTask();
                });

                Logging.Impl.Info("Handle Is Successed");
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }


        /// <summary>
        /// Starts the countdown only when some box is still waiting. If the timer is already
        /// running, it is stopped and its counters are zeroed first, so the new countdown starts
        /// from the box's full time.
        /// </summary>
        private void StartTreasureBoxTask()
        {
            try
            {
                if (!HasUncompleteTask()) return;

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
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Task ids start at 1, so an id of 0 from GetCurrentTaskId means no box is waiting.
        /// </summary>
        private bool HasUncompleteTask()
        {
            try
            {
                var task_id = GetCurrentTaskId();
                return task_id == 0 ? false : true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Returns the id of the first waiting box in list order. With the boxes built from 1 to 6,
        /// that is the lowest waiting id. Returns 0 when none is waiting.
        /// </summary>
        private uint GetCurrentTaskId()
        {
            try
            {
                foreach (TreasureBoxItemInfo item in ItemsInfo)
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
        /// Builds one box. Box 1's countdown is kFirstTimeStep only when the saved claim date is
        /// today, otherwise zero; the other boxes use kOtherTimeStep. iStat 1 means complete but
        /// unclaimed and 2 means claimed with the server's item type and count; any other value
        /// means waiting. A null taskInfo yields an item with only AwardTime set.
        /// </summary>
        private TreasureBoxItemInfo CreateTreasureBoxItemInfo(UInt32 taskId, ZENTERIX.BoxTaskInfo taskInfo)
        {
            TreasureBoxItemInfo itemInfo = new TreasureBoxItemInfo();
            try
            {
                if (taskId == 1)
                {
                    // 如果是当天的，则需要倒计时
                    if (sFirstTreasureBoxData == DateTime.Now.ToString("d"))
                    {
                        itemInfo.AwardTime = kFirstTimeStep;
                    }
                    else
                    {
                        itemInfo.AwardTime = kFirstTimeStepZero;
                    }
                }
                else
                {
                    itemInfo.AwardTime = kOtherTimeStep;
                }
                // 如果服务器没有相关数据
                if(taskInfo == null)
                {
                    return itemInfo;
                }

                if (taskInfo.iStat == 1)
                {
                    itemInfo.TaskId = taskId;
                    itemInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD;
                    itemInfo.AwardType = 0;
                    itemInfo.AwardCount = 0;
                    itemInfo.CountTime = 0;

                    itemInfo.AnimPath = getAnimationPath(itemInfo.TaskState, 0, 0);
                    
                }
                else if (taskInfo.iStat == 2)
                {
                    itemInfo.TaskId = taskId;
                    itemInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
                    itemInfo.AwardType = taskInfo.iItemType;
                    itemInfo.AwardCount = taskInfo.iItemCount;
                    itemInfo.CountTime = 0;

                    itemInfo.AnimPath = getAnimationPath(itemInfo.TaskState, taskInfo.iItemType, taskInfo.iItemCount);
                    
                }
                else
                {
                    itemInfo.TaskId = taskId;
                    itemInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_UNCOMPLETE_WAIT;
                    itemInfo.AwardType = 0;
                    itemInfo.AwardCount = 0;
                    itemInfo.CountTime = 0;

                    itemInfo.AnimPath = getAnimationPath(itemInfo.TaskState, 0, 0);
                    
                }

            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }

            return itemInfo;
        }


        /// <summary>
        /// Only the two complete states get a path; a waiting box gets an empty string. For
        /// example, a claimed box with item type 9 and count 600 maps to gold_light, while
        /// kWaiGuaAwardType always maps to green_light whatever the count.
        /// </summary>
        private string getAnimationPath(TreasureBoxItemInfo.TreasureTaskState taskState, int awardId = 0, int awardCount = 0)
        {
            try
            {
                string animationUrl = "";
                if (taskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD)
                {
                    animationUrl = "pack://application:,,,/Zenterix.RoomExtra.TreasureBox;Component/Resource/openBoxAnim.gif";
                }
                else if (taskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED)
                {
                    // 假如是虎粮 || 银豆
                    if (awardId == kItemTypeSilverBean ||
                        awardId == kItemTypeGoldBean)
                    {
                        if (awardCount >= kBeanCountLimit)
                        {
                            animationUrl = "pack://application:,,,/Zenterix.RoomExtra.TreasureBox;Component/Resource/gold_light.gif";
                        }
                        else
                        {
                            animationUrl = "pack://application:,,,/Zenterix.RoomExtra.TreasureBox;Component/Resource/green_light.gif";
                        }
                    }
                    else
                    {
                        // 哇卡
                        if(awardId == kWaiGuaAwardType)
                        {
                            animationUrl = "pack://application:,,,/Zenterix.RoomExtra.TreasureBox;Component/Resource/green_light.gif";
                        }
                        else if (awardCount >= kPropCountLimit)
                        {
                            animationUrl = "pack://application:,,,/Zenterix.RoomExtra.TreasureBox;Component/Resource/gold_light.gif";
                        }
                        else
                        {
                            animationUrl = "pack://application:,,,/Zenterix.RoomExtra.TreasureBox;Component/Resource/green_light.gif";
                        }
                    }
                }

                return animationUrl;
            }
            catch (Exception)
            {

            }
            return "";
        }

        /// <summary>
        /// Stops itself first so each Start gives at most one tip. The tip needs the setting to
        /// allow it and the user to be logged out.
        /// </summary>
        private void TreasureBoxTipTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (_treasureBoxTipTimer.Enabled)
                {
                    _treasureBoxTipTimer.Stop();
                }
                // 如果设置中是显示，并且没有登陆，没有
                if (bShowTreasureBoxTip && !IsLogin && ReadShowMiniGuideConfig() == false)
                {
                    ShowTreasureBoxTipAction?.Invoke();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 视频流停止一会后，页面会设置无数据模式，关闭所有入口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AwardStopReset_Tick(object sender, EventArgs e)
        {
            // The check runs on the UI thread when the call executes. A room entry that happened
            // in the meantime has set IsWatching back to true, and the reset is then skipped.
            try
            {
                // 更新UI线程
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    // 视频流停止一会后，页面会设置无数据模式，关闭所有入口
                    if (!IsWatching)
                    {
                        ResetAllTB();
                    }                    
                });
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// Each tick adds one second to the current box. For example, box 2 has 600000 ms: tick 1
        /// gives ShowTime 599000, and tick 600 reaches 600000. The finish request is then sent, and
        /// the ticks pause until _canDoTask is reopened.
        /// </summary>
        private void AwardLeftTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // 如果不允许点击切换其他任务，则直接返回
                if (!_canDoTask) return;
                
                _timeKeeping++;

                var taskId = GetCurrentTaskId();

                TreasureBoxItemInfo item = getTreasureBoxItemInfoById(taskId);

                // No waiting box is left, so the countdown is stopped and cleared instead of
                // ticking on with nothing to show.
                if (item == null)
                {
                    ShowTime = 0;
                    _timeKeeping = 0;
                    _awardLeftTimer.Stop();
                    IsTimeKeeping = false;
                    return;
                }


                UInt32 nowTime = _timeKeeping * 1000;
                // For box 1 with AwardTime 0, the first tick gives 1000 >= 0, so the finish
                // request goes out almost at once.
                if (nowTime >= item.AwardTime)
                {
                    // 避免下面的请求未返回的时候，继续请求
                    _timeKeeping = 0;
                    ShowTime = 0;

                    item.CountTime = 0;

                    // Closed here and reopened either by the finish response or by _reqTimer after
                    // five seconds. In the timeout case the box is still waiting and _timeKeeping
                    // is 0, so its countdown starts again from the full time.
                    _canDoTask = false;
                    
                    _reqTimer.Start();

                    ReqFinishBoxTaskDataAsync(item.TaskId);
                }
                else
                {
                    ShowTime = item.AwardTime - nowTime;
                    item.CountTime = ShowTime;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Linear search by TaskId; null when no box has that id.
        /// </summary>
        private TreasureBoxItemInfo getTreasureBoxItemInfoById(uint id)
        {
            try
            {
                foreach (TreasureBoxItemInfo item in ItemsInfo)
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

        #endregion

        #region 计时器-轮询服务器

        /// <summary>
        /// Reopens the countdown gate after the timeout. The timer repeats by default, so it is
        /// stopped to fire only once per finish request.
        /// </summary>
        private void _reqTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                _canDoTask = true;
                _reqTimer.Stop();
            }
            catch(Exception)
            {

            }
        }

        #endregion
        #region 请求-获取奖励

        /// <summary>
        /// Time of the last claim attempt for each task id, used to ignore repeated clicks.
        /// </summary>
        private Dictionary<uint, DateTime> dictAwardBoxDateTime = new Dictionary<uint, DateTime>();
        /// <summary>
        /// 请求获取奖励
        /// </summary>
        public void ReqAwardBoxPrizeDataAsync(uint taskId)
        {

            try
            {
                // A logged-out click on box 1 opens the login flow instead of sending a claim.
                if (!CenterInfo.Instance.UserInfo.bLogined
                    && taskId == 1)
                {
                    BelvaTra.Login.LoginService.Instance.Login(null);
                    return;
                }

                // Claims for the same task less than two seconds apart are dropped. For example,
                // clicks at 0 s and 1.5 s send one request, and a click at 2.1 s sends another and
                // becomes the new reference. The time is recorded before the request is sent.
                if (dictAwardBoxDateTime.ContainsKey(taskId))
                {
                    var sDatetTme = dictAwardBoxDateTime[taskId];
                    var diff = DateTime.Now - sDatetTme;
                    if (diff.TotalSeconds < 2)
                    {
                        // 2s内，不操作
                        return;
                    }
                    else
                    {
                        dictAwardBoxDateTime[taskId] = DateTime.Now;
                    }
                }
                else
                {
                    dictAwardBoxDateTime.Add(taskId, DateTime.Now);
                }

                ZENTERIX.AwardBoxPrizeReq req = new ZENTERIX.AwardBoxPrizeReq();
                
                req.tId = CenterInfo.Instance.UserId();

                req.lSid = CenterInfo.Instance.lRoomTid;//房间id
                req.lSubSid = CenterInfo.Instance.lRoomSid;
                req.iTaskId = System.Convert.ToInt32(taskId);
                req.iFromType = System.Convert.ToInt32(Zenterix.RoomExtra.UPBusiness.FromType.FromTreasureBox);
                req.fVersion = 1f;
                // The same sTime string goes into the signature below, so it is set before the
                // string is built.
                req.sTime = DateTime.Now.ToString();

                // Fields are joined without separators in this fixed order and hashed with MD5;
                // ReqFinishBoxTaskDataAsync builds its signature the same way.
                string sMd5 = $"{req.tId.lUid}{req.lSid}{req.lSubSid}{req.iTaskId}{req.sPassport}{req.iFromType}{req.fVersion}{req.sTime}";

                req.sMd5 = Md5.GetStringMD5(sMd5);
                NetImpl.Req(new TafReq()
                {
                    Pack = Wup.WupHelper.MakeupPacket(req, "huyauserui", "awardBoxPrize"),
                    eReqMode = ReqMode.CareResult,
                    ActOnCall = (pack, id, iCode, objCall) =>
                    {
                        OnReqAwardBoxPrizeDataAction(pack, iCode, objCall);
                    },
                });
                // 点击宝箱时上报-新手宝箱入口
                if (taskId == 1)
                {
                    BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/Liveroom/TreasureChest/Get", "点击/观众端/直播间/宝箱/领取");
                }

                Logging.Impl.Info("Req Is Sended");
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Handles the claim reply. The risk-control code opens the verification window and stops
        /// there. For box 1, today's date is saved whatever the result code. Code 0 marks the box
        /// claimed with the returned item. TIME_STATE_TO_BIG marks it claimed with kWaiGuaAwardType
        /// and a zero count. Both counters are then recomputed.
        /// </summary>
        private void OnReqAwardBoxPrizeDataAction(Wup.UniPacket packet, int iCode, object obj)
        {
            try
            {
                // 防黑产风控
                if (iCode == (int)huyapublic.PublicDef.PublicErrorCode.ams_sdk_signature_limited_exp)
                {
                    Logging.Impl.Info(string.Format("防黑产安全认证"));
                    // 弹出安全认证窗口
                    LoginService.Instance.ActShowUserSafeVerifyWnd?.Invoke();

                    return;
                }

                if (packet == null)
                {
                    Logging.Impl.Info("Pack Is Null");
                    return;
                }
                ZENTERIX.AwardBoxPrizeRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.AwardBoxPrizeRsp>(packet);
                if(rsp == null)
                {
                    Logging.Impl.Info("Pack Is Null");
                    return;
                }

                if(rsp.iTaskId == 1)
                {
                    // 假如切换了当天
                    if (sFirstTreasureBoxData != DateTime.Now.ToString("d"))
                    {
                        sFirstTreasureBoxData = DateTime.Now.ToString("d");

                        SaveFirstTreasureBoxDataConfig();
                    }
                }

                if(rsp.iRspCode == 0)
                {
                    uint taskId = System.Convert.ToUInt32(rsp.iTaskId);
                    TreasureBoxItemInfo item = getTreasureBoxItemInfoById(taskId);
                    // A reply for a box not in the current list, such as after a rebuild, is
                    // ignored, and that also skips the count updates below.
                    if (item == null) return;

                    item.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
                    item.AwardType = rsp.iItemType;
                    item.AwardCount = rsp.iCount;
                    item.CountTime = 0;
                    item.AnimPath = getAnimationPath(item.TaskState, rsp.iItemType, rsp.iCount);
                    // Tiger food awards are also posted as an UpdateTigerFood message carrying the
                    // awarded count.
                    if (rsp.iItemType == (int)UPBusiness.ItemType.ItemTigerFood)
                    {
                        Zenterix.MsgBus.UPBusiness.UpdateTigerFood updateTiger = new Zenterix.MsgBus.UPBusiness.UpdateTigerFood {  changeCount = rsp.iCount };
                        UIDispatcher.Instance.PostMessage(updateTiger);
                    }
                }
                else if(rsp.iRspCode == (int)Zenterix.RoomExtra.TreasureBox.Struct.TimeState.TIME_STATE_TO_BIG)
                {
                    uint taskId = System.Convert.ToUInt32(rsp.iTaskId);

                    TreasureBoxItemInfo item = getTreasureBoxItemInfoById(taskId);
                    if (item == null) return;

                    item.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
                    item.AwardType = kWaiGuaAwardType;
                    item.AwardCount = 0;
                    item.CountTime = 0;
                    item.AnimPath = getAnimationPath(item.TaskState, rsp.iItemType, 0);
                }

                CanAwardCount = GetTreasureBoxCanAwardCount();
                IsAllAwarded = IsAllTaskAwarded();

                Logging.Impl.Info("Handle Is Successed");
            }
            catch (Exception e)
            {

                Logging.Impl.Error(e.Message);
            }

        }



        #endregion

        #region 任务请求

        /// <summary>
        /// Tells the server the countdown for taskId has ended; sent only from AwardLeftTimer_Tick
        /// after it closes _canDoTask.
        /// </summary>
        private void ReqFinishBoxTaskDataAsync(uint taskId)
        {
            try
            {
                ZENTERIX.FinishTaskNoticeReq req = new ZENTERIX.FinishTaskNoticeReq();

                
                req.tId = CenterInfo.Instance.UserId();

                req.lSid = CenterInfo.Instance.lRoomTid;//房间id
                req.lSubSid = CenterInfo.Instance.lRoomSid;
                req.iTaskId = System.Convert.ToInt32(taskId);
                req.iFromType = System.Convert.ToInt32(Zenterix.RoomExtra.UPBusiness.FromType.FromTreasureBox);
                req.fVersion = 1f;
                req.sTime = DateTime.Now.ToString();

                string sMd5 = $"{req.tId.lUid}{req.lSid}{req.lSubSid}{req.iTaskId}{req.sPassport}{req.iFromType}{req.fVersion}{req.sTime}";

                req.sMd5 = Md5.GetStringMD5(sMd5);
                NetImpl.Req(new TafReq()
                {
                    Pack = Wup.WupHelper.MakeupPacket(req, "huyauserui", "finishTaskNotice"),
                    eReqMode = ReqMode.CareResult,
                    ActOnCall = (pack, id, iCode, objCall) =>
                    {
                        OnReqFinishBoxTaskDataAction(pack);
                    },
                });

                Logging.Impl.Info("Req Is Sended");
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Any parsed reply reopens the countdown gate, whatever its code. A null packet or reply
        /// leaves that to _reqTimer. Codes 0 and TIME_STATE_TO_BIG turn the box into complete but
        /// unclaimed, and _timeKeeping is zeroed so the next waiting box starts from zero.
        /// _reqTimer is not stopped here; its later tick only sets the gate true again.
        /// </summary>
        private void OnReqFinishBoxTaskDataAction(Wup.UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    Logging.Impl.Info("Rsp Is Null");
                    return;
                }

                ZENTERIX.FinishTaskNoticeRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.FinishTaskNoticeRsp>(packet);

                if (rsp == null)
                {
                    Logging.Impl.Info("Rsp Is Null");
                    return;
                }

                _canDoTask = true;

                if (rsp.iRspCode == 0 ||
                    rsp.iRspCode == (int)Zenterix.RoomExtra.TreasureBox.Struct.TimeState.TIME_STATE_TO_BIG)
                {
                    uint taskId = System.Convert.ToUInt32(rsp.iTaskId);
                    TreasureBoxItemInfo item = getTreasureBoxItemInfoById(taskId);
                    if (item == null) return;

                    item.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD;
                    item.AwardType = 0;
                    item.AwardCount = 0;
                    item.CountTime = 0;
                    item.AnimPath = getAnimationPath(item.TaskState, 0, 0);

                    _timeKeeping = 0;

                    CanAwardCount = GetTreasureBoxCanAwardCount();
                }
                
                Logging.Impl.Info("Handle Is Successed");
            }
            catch (Exception e)
            {

                Logging.Impl.Error(e.Message);
            }
        }

        #endregion

        #region 宝箱状态相关

        /// <summary>
        /// Number of boxes that are complete but not yet claimed; 0 if the walk throws.
        /// </summary>
        private uint GetTreasureBoxCanAwardCount()
        {
            try
            {
                uint taskCount = 0;

                foreach (TreasureBoxItemInfo item in ItemsInfo)
                {
                    if (item.TaskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD)
                    {
                        taskCount++;
                    }
                }

                return taskCount;
            }
            catch (Exception)
            {

            }
            return 0;
        }
        /// <summary>
        /// 判读全部任务是否结束
        /// </summary>
        /// <returns></returns>
        private bool IsAllTaskAwarded()
        {
            try
            {
                foreach (TreasureBoxItemInfo item in ItemsInfo)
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



        #region 事件处理

        /// <summary>
        /// Runs on the UI thread. It clears the countdown and rebuilds the six boxes from login
        /// state. The server state is requested again only when the user is both watching and
        /// logged in. CanAwardCount is 1 when logged out because box 1 is built as open.
        /// </summary>
        private void OnCleanEvent()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    // 登录时，有未完成，登录时，全完成，未登录时，有未完成
                    if (IsLogin)
                    {
                        CanAwardCount = 0;
                    }
                    else
                    {
                        CanAwardCount = 1;
                    }

                    _timeKeeping = 0;
                    ShowTime = 0;

                    if(_awardLeftTimer.Enabled)
                    {
                        _awardLeftTimer.Stop();
                        IsTimeKeeping = false;
                    }
                    

                    ResetTaskItemInfo();

                    if (IsWatching && IsLogin)
                    {
                        ReqTreasureBoxInfoDataAsync();
                    }
                });
                Logging.Impl.Info("Clean Event Arrived");
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }

        }

        /// <summary>
        /// Stops all three timers and clears the countdown values, but keeps every box's state.
        /// CanAwardCount is set to 1.
        /// </summary>
        public void Cleanup()
        {
            try
            {
                IsWatching = false;

                // 清理时，有未完成
                CanAwardCount = 1;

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
                if(_treasureBoxTipTimer.Enabled)
                {
                    _treasureBoxTipTimer.Stop();
                }

                foreach (TreasureBoxItemInfo item in ItemsInfo)
                {
                    item.CountTime = 0;
                }

                TaskInfoToPrizeImage.ResetImage();

                Logging.Impl.Info("Handle Is Successed");
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }
       
        /// <summary>
        /// 特殊处理，当用户未登录的时候，需全部重置
        /// </summary>
        public void ResetAllTB()
        {

            // Used when the boxes should show nothing claimable. Every existing item is set to
            // waiting in place, without rebuilding the list, and the tip timer is stopped as well.
            try
            {
                // 清理时，有未完成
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

                foreach (TreasureBoxItemInfo item in ItemsInfo)
                {
                    item.CountTime = 0;

                    item.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_UNCOMPLETE_WAIT;
                }

                TaskInfoToPrizeImage.ResetImage();

                Logging.Impl.Info("Handle Is Successed");
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Rebuilds the boxes through ResetTaskItemInfo, so box 1 stays claimable when logged out.
        /// It stops the countdown and request timers but leaves the tip timer running.
        /// </summary>
        public void ResetExceptFirstTB()
        {
            try
            {
                // 清理时，有未完成
                CanAwardCount = 1;

                _timeKeeping = 0;
                ShowTime = 0;

                // Runs before the loop below, so the countdown clearing applies to the newly built
                // items.
                ResetTaskItemInfo();

                if (_awardLeftTimer.Enabled)
                {
                    _awardLeftTimer.Stop();
                    IsTimeKeeping = false;
                }
                if (_reqTimer.Enabled)
                {
                    _reqTimer.Stop();
                }

                foreach (TreasureBoxItemInfo item in ItemsInfo)
                {
                    item.CountTime = 0;
                }

                TaskInfoToPrizeImage.ResetImage();

                Logging.Impl.Info("Handle Is Successed");
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        #endregion

        #region 工具类

        /// <summary>
        /// Builds six boxes from two templates. Box 1 uses iStat 1, complete but unclaimed, when
        /// not logged in; every other box uses iStat 0, waiting. Box 1's countdown still depends on
        /// the saved claim date.
        /// </summary>
        private void ResetTaskItemInfo()
        {
            try
            {
                ZENTERIX.BoxTaskInfo emptyAwardInfo = new ZENTERIX.BoxTaskInfo();
                emptyAwardInfo.iStat = 0;
                emptyAwardInfo.iItemType = 0;
                emptyAwardInfo.iItemCount = 0;

                ZENTERIX.BoxTaskInfo openAwardInfo = new ZENTERIX.BoxTaskInfo();
                openAwardInfo.iStat = 1;
                openAwardInfo.iItemType = 0;
                openAwardInfo.iItemCount = 0;

                ObservableCollection<TreasureBoxItemInfo> vTemp = new ObservableCollection<TreasureBoxItemInfo>();
                for (uint i = 1; i <= 6; i++)
                {
                    // 假如是第一次，没登录
                    if (i == 1 && !IsLogin)
                    {
                        vTemp.Add(CreateTreasureBoxItemInfo(i, openAwardInfo));
                    }
                    else
                    {
                        vTemp.Add(CreateTreasureBoxItemInfo(i, emptyAwardInfo));
                    }
                }

                ItemsInfo = vTemp;
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }
        /// <summary>
        /// If loading fails, both fields keep their defaults: the tip is shown and the saved date
        /// is empty.
        /// </summary>
        private void ReadTreasureBoxSetting()
        {
            try
            {
                LocalTreasureBoxSetting setting = new LocalTreasureBoxSetting();
                if (!setting.Load())
                {
                    Logging.Impl.Error("ReadTreasureBoxSetting Error!");
                    return;
                }
                bShowTreasureBoxTip = setting.ShowTreasureBoxTip;
                sFirstTreasureBoxData = setting.FirstTreasureBoxData;
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// Writes both fields back, so a change to either one is saved with the other's current
        /// value.
        /// </summary>
        private void SaveFirstTreasureBoxDataConfig()
        {
            try
            {
                LocalTreasureBoxSetting setting = new LocalTreasureBoxSetting();
                setting.ShowTreasureBoxTip = bShowTreasureBoxTip;
                setting.FirstTreasureBoxData = sFirstTreasureBoxData;
                if (!setting.Save())
                {
                    Logging.Impl.Error("SaveFirstTreasureBoxDataConfig!");
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 判断是否开启小偷小猫任务
        /// </summary>
        /// <returns></returns>
        private bool ReadShowMiniGuideConfig()
        {
            return true;
        }

        /// <summary>
        /// Posts a ShowActivityButtons message for the treasure-box button with the given
        /// visibility.
        /// </summary>
        private void NotifyShowActivityButtons(bool bVisible)
        {
            try
            {
                var showEvent = new Zenterix.RoomExtra.UPActivity.ShowActivityButtons() { activityButtonType = Zenterix.RoomExtra.UPActivity.ActivityButtonType.kActivityTreasureBox };
                showEvent.activityData.bShow = bVisible;
                UIDispatcher.Instance.PostMessage(showEvent);
            }
            catch(Exception)
            {

            }
        }


        #endregion
    }
}
