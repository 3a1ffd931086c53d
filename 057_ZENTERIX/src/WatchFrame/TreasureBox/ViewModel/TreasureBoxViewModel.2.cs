/*
 * Runs a timed reward panel for six box tasks, but only while the user is both logged in and
 * watching a live channel. Login events from the login proxy and live start/stop notices from the
 * message bus set IsLogin and IsWatching. When both are true, the box info is fetched, and its
 * reply rebuilds ItemsInfo and restarts a one-second countdown for the first unfinished task. When
 * that countdown reaches the task's AwardTime, a finish notice goes out, and counting pauses until
 * the reply arrives or a five-second timer elapses. Each reply, and each prize claim made through
 * ReqAwardBoxPrizeDataAsync, updates the task's state and animation path and recomputes
 * CanAwardCount and IsAllAwarded for the bound view.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using System.Timers;
using System.Security.Cryptography;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.NetImpl;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.Login;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdVideo;
using Wup;
using ZENTERIX;
using Zenterix.Converter;
using Zenterix.WatchFrame.TreasureBox.Convert;

namespace Zenterix.WatchFrame.TreasureBox.ViewModel
{
    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// </summary>
    class TreasureBoxViewModel : ViewModelBase
    {
        /// <summary>
        /// 首次领取间隔(180S)
        /// </summary>
        public const uint kFirstTimeStep = 180000; 
        /// <summary>
        /// 第二次领取后时间间隔(600S)
        /// </summary>
        private const uint kOtherTimeStep = 600000;
        /// <summary>
        /// 挖挂的下发的物品类型为-1
        /// </summary>
        private const int kWaiGuaAwardType = -1;
        /// <summary>
        /// 小银箱物品类型为8
        /// </summary>
        private const int kItemTypeSilverBean = 8;
        /// <summary>
        /// 大金箱物品类型为9
        /// </summary>
        private const int kItemTypeGoldBean = 9;
        /// <summary>
        /// 超时时间
        /// </summary>
        private const int kTimeOutStep = 5;
        /// <summary>
        /// A bean-type prize (item type 8 or 9) whose award count is at or above this value shows
        /// the gold animation; a lower count shows the green one.
        /// </summary>
        private const uint kBeanCountLimit = 500;
        /// <summary>
        /// Count threshold for every other item type: a count of 66 selects gold_light.gif and 65
        /// selects green_light.gif.
        /// </summary>
        private const uint kPropCountLimit = 66; //蓝吉利

        /// <summary>
        /// The one shared instance, created lazily by Instance(). The constructor is private, so
        /// every caller works with the same timers and task list.
        /// </summary>
        private static TreasureBoxViewModel _instance;
        // 阅览时长
        private uint _timeKeeping = 0;
        // 是否正在看某直播
        private bool _isWatching = false; 
        // 可领取数量
        private uint _canAwardCount = 0;
        // 是否完成所有任务
        private bool _isAllAwarded = false;
        // 是否开始记时
        private bool _isTimeKeeping = false;
        // 倒计时间
        private uint _showTime = 0;
        // 是否登陆
        private bool _isLogin = false;
        //异常时发送请求必备参数
        private long lChanId { get; set; }
        /// <summary>
        /// lChanId and lSubChanId hold the ids from the latest live-start notice and are copied
        /// into the finish and prize requests; Cleanup sets both back to 0.
        /// </summary>
        private long lSubChanId { get; set; }
        // 登陆模块
        private LoginProxy loginProxy = Impl.loginProxy;
        // 是否可以执行当前任务
        private bool _canDoTask = true;
        /// <summary>
        /// 记时器
        /// </summary>
        private Timer _awardLeftTimer = new Timer();
        /// <summary>
        /// 等待5S定时器
        /// </summary>
        private Timer _reqTimer = new Timer();
        /// <summary>
        /// 物资信息
        /// </summary>
        private ObservableCollection<TreasureBoxItemInfo> _itemsInfo = new ObservableCollection<TreasureBoxItemInfo>();

        /// <summary>
        /// Returns the single view model, building it on the first call. Construction subscribes to
        /// the push, message-bus and login events, so it happens once for as long as _instance is
        /// kept.
        /// </summary>
        public static TreasureBoxViewModel Instance()
        {
            return _instance ?? (_instance = new TreasureBoxViewModel());
        }

        /// <summary>
        /// 无参构造函数
        /// </summary>
        private TreasureBoxViewModel()
        {
            // 初始化事件
            InitializeAction();
            // 初始化登陆模块
            InitializeLoginProxy();
            // 初始化
            _awardLeftTimer.Interval = 1000;
            // The timer repeats every 1000 ms while enabled, and each Elapsed adds one second to
            // the countdown.
            _awardLeftTimer.Elapsed += AwardLeftTimer_Tick;

            // Started when a finish notice is sent. Its first Elapsed re-enables counting and
            // stops the timer, so in effect it is a one-shot five-second wait.
            _reqTimer.Interval = 5000;
            _reqTimer.Elapsed += _reqTimer_Tick;

            // Seeds ItemsInfo with six unfinished placeholder tasks, so bound views have items
            // before any server data arrives.
            ResetTaskItemInfo();
        }

        private void InitializeAction()
        {
            // A pushed event whose lUri equals 1020200 triggers a full reset through OnCleanEvent;
            // every other lUri is ignored. Exceptions are caught and discarded here, so the
            // handler never throws back into Impl.
            Impl.EventArgsPush += (s, e) =>
                {
                    try
                    {
                        if (e.lUri == 1020200)
                        {
                            OnCleanEvent();
                        }
                    }
                    catch (Exception ex) { }
                };

            // The handler is registered by message type; an object that is not a LiveInfoNotice
            // fails the as-cast and is dropped.
            CommImpl.Impl.Register(typeof(LiveInfoNotice), (obj) =>
                {
                    var info = obj as LiveInfoNotice;
                    if (info != null)
                    {
                        // IsLiving chooses between start and stop. Only a start notice supplies
                        // the channel ids used by the later requests.
                        if (info.IsLiving)
                        {
                            OnLivingStartingEvent(info);
                        }
                        else
                        {
                            OnLivingStopEvent();
                        }
                    }
                });

        }

        private void InitializeLoginProxy()
        {
            try
            {
                // Subscribes first and then copies the current flag. If a login completed before
                // this instance existed, IsLogin is still true, so a later live-start notice can
                // trigger the fetch.
                loginProxy.EventLogin += LoginProxy_EventLogin;
                // LoginArgs stays null until a login has been processed; in that case IsLogin
                // remains false until EventLogin fires.
                if (loginProxy.LoginArgs != null)
                {
                    IsLogin = loginProxy.LoginArgs.bLogin;
                }
                TafLog pm = new TafLog("Login Proxy Is Created");
                CommImpl.Impl.PostMessage(pm);
            }
            catch (Exception e)
            {
                TafLog pm = new TafLog(e.Message);
                CommImpl.Impl.PostMessage(pm);
            }
        }

        /// <summary>
        /// 登陆结果回调函数
        /// </summary>
        /// <param name="sender">订阅事件sender</param>
        /// <param name="e">订阅事件args</param>
        private void LoginProxy_EventLogin(object sender, LoginEventArgs e)
        {
            try
            {
                // Only the login-succeeded and logout-succeeded notice types act; every other type
                // falls through with no effect.
                if (e == null)
                {
                    return;
                }
                //登陆成功
                if (e.NoticeType == LoginNotice.LoginNoticeType.LoginResultSucceed)
                {
                    OnEventLoginSuccess();
                }
                //注销成功
                else if (e.NoticeType == LoginNotice.LoginNoticeType.LoginoutSucceed) 
                {
                    OneLoginOutEvent();
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// 登陆成功事件
        /// </summary>
        private void OnEventLoginSuccess()
        {
            try
            {
                IsLogin = true;
                // A fetch needs both flags. This path covers a live notice that arrived before the
                // login, and OnLivingStartingEvent covers the reverse order.
                if (IsWatching) 
                {
                    ReqTreasureBoxInfoDataAsync();
                }
                TafLog pm = new TafLog(string.Format("Login Successed And IsWatching Is {0}",IsWatching.ToString()));
                CommImpl.Impl.PostMessage(pm);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
            
        }


        private void OneLoginOutEvent()
        {
            try
            {
                // MvvmLight's CheckBeginInvokeOnUI runs the action at once when already on the UI
                // thread and queues it otherwise. In the queued case, the log line below can run
                // before the reset does.
                DispatcherHelper.CheckBeginInvokeOnUI(() => 
                { 
                    IsLogin = false;
                    CanAwardCount = 0;
                    _timeKeeping = 0;
                    ShowTime = 0;
                    // Returns all six tasks to the unfinished placeholder state, so the next login
                    // has to fetch real data again.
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

                    foreach (var taskInfo in ItemsInfo)
                    {
                        taskInfo.CountTime = 0;
                    }
                });
                TafLog pm = new TafLog("Login Out");
                CommImpl.Impl.PostMessage(pm);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
        }

        /// <summary>
        /// 直播开始事件
        /// </summary>
        /// <param name="cmd">命令对象</param>
        private void OnLivingStartingEvent(LiveInfoNotice cmd)
        {
            try
            {
                if (cmd == null)
                {
                    return;
                }
                IsWatching = true;
                // The ids are stored even when logged out, so a later login can still fetch, and
                // the finish and prize requests carry the right channel.
                lChanId = cmd.lTid;
                lSubChanId = cmd.lSid;
                if (IsLogin)
                {
                    ReqTreasureBoxInfoDataAsync();
                }
                TafLog pm = new TafLog(IsLogin.ToString());
                CommImpl.Impl.PostMessage(pm);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
            

        }

        /// <summary>
        /// 直播停止事件
        /// </summary>
        private void OnLivingStopEvent()
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Unlike logout, stopping the live keeps ItemsInfo and CanAwardCount, so
                    // finished but unclaimed boxes stay visible; only the countdown and the
                    // pending wait are cleared.
                    IsWatching = false;
                    // _timeKeeping and ShowTime are cleared only if the countdown timer was
                    // running; a stopped timer leaves their last values in place.
                    if (_awardLeftTimer.Enabled)
                    {
                        _timeKeeping = 0;
                        ShowTime = 0;
                        _awardLeftTimer.Stop();
                        IsTimeKeeping = false;
                    }
                    if (_reqTimer.Enabled)
                    {
                        _reqTimer.Stop();
                    }

                    foreach (var taskInfo in ItemsInfo)
                    {
                        taskInfo.CountTime = 0;
                    }
                });
                TafLog pm = new TafLog("Living Is Stoped");
                CommImpl.Impl.PostMessage(pm);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
        }

        /// <summary>
        /// Sends the box-info request for the logged-in user and returns immediately. The reply is
        /// handled later by OnReqTreasureBoxInfoDataAction, which starts the countdown.
        /// </summary>
        public void ReqTreasureBoxInfoDataAsync()
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }
                GetUserBoxInfoReq req = new GetUserBoxInfoReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                TafReq pReq = new TafReq();
                pReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "getUserBoxInfo");
                // Each request object gets its own handler subscribed on act, and the reply packet
                // is delivered to that handler.
                pReq.act += OnReqTreasureBoxInfoDataAction;
                pReq.eReqMode = TafReq.ReqModeTag.Rsp;
                Impl.NetRequest(pReq);
                TafLog pm = new TafLog("Req Is Sended");
                CommImpl.Impl.PostMessage(pm);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(), true);
                CommImpl.Impl.PostMessage(pm);
            } 
        }


        private void OnReqTreasureBoxInfoDataAction(UniPacket pack)
        {
            try
            {
                if (pack == null || loginProxy == null || loginProxy.LoginArgs == null)
                {
                    TafLog pm = new TafLog("Pack Is Null",true);
                    CommImpl.Impl.PostMessage(pm);
                    return;
                }
                var rsp = WupHelper.PacketToResp<GetUserBoxInfoRsp>(pack);
                // A reply whose lUid differs from the current login is discarded, so a reply
                // arriving late for an earlier account cannot fill the list.
                if (rsp == null || rsp.lUid != loginProxy.LoginArgs.lUid)
                {
                    TafLog pm = new TafLog("Rsp is Error", true);
                    CommImpl.Impl.PostMessage(pm);
                    return;
                }
                // The new list is built off the UI thread and swapped in whole, so the view never
                // sees a half-filled collection. The fixed order 1 to 6 sets each task's id and
                // AwardTime.
                var vTemp = new ObservableCollection<TreasureBoxItemInfo>();
                vTemp.Add(CreateTreasureBoxItemInfo(1,rsp.tTask1));
                vTemp.Add(CreateTreasureBoxItemInfo(2, rsp.tTask2));
                vTemp.Add(CreateTreasureBoxItemInfo(3, rsp.tTask3));
                vTemp.Add(CreateTreasureBoxItemInfo(4, rsp.tTask4));
                vTemp.Add(CreateTreasureBoxItemInfo(5, rsp.tTask5));
                vTemp.Add(CreateTreasureBoxItemInfo(6, rsp.tTask6));
                // The order matters: CanAwardCount and IsAllAwarded are derived from the new
                // ItemsInfo, and StartTreasureBoxTask then picks the first unfinished task from
                // that same list.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ItemsInfo = vTemp;
                    CanAwardCount = GetTreasureBoxCanAwardCount();
                    IsAllAwarded = IsAllTaskAwarded();
                    StartTreasureBoxTask();
                });
                TafLog pm = new TafLog("Handle Is Successed");
                CommImpl.Impl.PostMessage(pm);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
        }

        private void StartTreasureBoxTask()
        {
            try
            {
                // If no task is unfinished, the method returns without touching the timer, whether
                // it is running or stopped.
                if (!HasUncompleteTask())
                {
                    return;
                }
                // Any running countdown is reset first, so a refreshed list always counts the
                // current task from its full AwardTime. For example, a second fetch halfway
                // through task 2 restarts it at 600000 ms.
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
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
            
        }

        private bool HasUncompleteTask()
        {
            try
            {
                var id = GetCurrentTaskId();
                // Task ids start at 1, so an id of 0 means no task is waiting.
                return id == 0 ? false : true;
            }
            catch (Exception ex) { }
            return false;
        }

        private uint GetCurrentTaskId()
        {
            try
            {
                // Returns the first unfinished task in list order. Because the list is built in
                // order 1 to 6, tasks are counted strictly in sequence.
                foreach (var taskInfo in ItemsInfo)
                {
                    if (taskInfo.TaskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_UNCOMPLETE_WAIT)
                    {
                        return taskInfo.TaskId;
                    }
                }
            }
            catch (Exception e)
            {
            }
            return 0;
        }

        /// <summary>
        /// Maps one server task record to a display item. Any iStat other than 1 or 2, including
        /// the 0 used by ResetTaskItemInfo, counts as unfinished.
        /// </summary>
        private TreasureBoxItemInfo CreateTreasureBoxItemInfo(uint taskId, BoxTaskInfo taskInfo)
        {
            var info = new TreasureBoxItemInfo();
            try
            {
                // Only task 1 waits 180000 ms; tasks 2 to 6 each wait 600000 ms, so counting all
                // six takes 180 + 5 × 600 = 3180 seconds of watching.
                if (taskId == 1)
                {
                    info.AwardTime = kFirstTimeStep;
                }
                else
                {
                    info.AwardTime = kOtherTimeStep;
                }

                // A null record yields an item with only AwardTime set; every other property keeps
                // the value TreasureBoxItemInfo gives it on construction.
                if (taskInfo == null)
                {
                    return info;
                }
                //完成，未领奖
                if (taskInfo.iStat == 1)
                {
                    info.TaskId = taskId;
                    info.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD;
                    info.AwardType = 0;
                    info.AwardCount = 0;
                    info.CountTime = 0;
                    info.AnimPath = getAnimationPath(info.TaskState);//加载钥匙开箱动图
                }
                //完成,已领奖
                else if (taskInfo.iStat == 2)
                {
                    info.TaskId = taskId;
                    info.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
                    info.AwardType = taskInfo.iItemType;
                    info.AwardCount = taskInfo.iItemCount;
                    info.CountTime = 0;
                    info.AnimPath = getAnimationPath(info.TaskState, taskInfo.iItemType, taskInfo.iItemCount);//加载所领的物质动态效果图
                }
                //未完成
                else
                {
                    info.TaskId = taskId;
                    info.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_UNCOMPLETE_WAIT;
                    info.AwardType = 0;
                    info.AwardCount = 0;
                    info.CountTime = 0;
                    info.AnimPath = getAnimationPath(info.TaskState);
                }
            }
            catch (System.Exception ex) 
            {
                TafLog pm = new TafLog(ex.Message.ToString(), true);
                CommImpl.Impl.PostMessage(pm);
            }

            return info;
        }

        /// <summary>
        /// Returns a pack URI: the box-opening animation for complete-unclaimed tasks, a gold or
        /// green light for claimed ones, and an empty string for unfinished tasks or on error.
        /// </summary>
        private string getAnimationPath(TreasureBoxItemInfo.TreasureTaskState taskState, int awardId = 0, int awardCount = 0)
        {
            try
            {
                var animationPath = "";
                if (taskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD)
                {
                    animationPath = @"pack://application:,,,/Zenterix.WatchFrame.TreasureBox;Component/Resource/openBoxAnim.gif";
                }
                else if (taskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED)
                {
                    // Types 8 and 9 share the 500 threshold: 500 of type 9 gives gold_light.gif,
                    // and 499 gives green_light.gif. The int count is compared with a uint
                    // constant, so both are widened to long, and a negative count still counts as
                    // below.
                    if (awardId == kItemTypeSilverBean || awardId == kItemTypeGoldBean)//豆
                    {
                        if (awardCount >= kBeanCountLimit) //看是否到达黄金数量
                        {
                            animationPath = @"pack://application:,,,/Zenterix.WatchFrame.TreasureBox;Component/Resource/gold_light.gif"; //黄金宝箱动图
                        }
                        else
                        {
                            animationPath = @"pack://application:,,,/Zenterix.WatchFrame.TreasureBox;Component/Resource/green_light.gif";//青铜宝箱动图
                        }
                    }
                    else if (awardId == kWaiGuaAwardType)//挖挂
                    {
                        // Type -1 always maps to green_light.gif, whatever the count.
                        animationPath = @"pack://application:,,,/Zenterix.WatchFrame.TreasureBox;Component/Resource/green_light.gif";//青铜宝箱动图
                    }

                    else //物品
                    {
                        // Every other type uses the 66 threshold, including 0 when the caller
                        // passes no type.
                        if (awardCount >= kPropCountLimit)//看是否到达蓝吉利数量
                        {
                            animationPath = @"pack://application:,,,/Zenterix.WatchFrame.TreasureBox;Component/Resource/gold_light.gif"; //黄金宝箱动图
                        }
                        else
                        {
                            animationPath = @"pack://application:,,,/Zenterix.WatchFrame.TreasureBox;Component/Resource/green_light.gif";//青铜宝箱动图
                        }
                    }
                }
                return animationPath;
            }
            catch (System.Exception ex) { }
            return "";
        }

        /// <summary>
        /// 计时函数
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件体</param>
        private void AwardLeftTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // While a finish notice is pending, _canDoTask is false, so ticks neither advance
                // the count nor update ShowTime until _reqTimer or the finish reply sets it back
                // to true.
                if (_canDoTask == false)
                {
                    return;
                }
                
                // _timeKeeping counts whole seconds since the countdown started, whereas AwardTime
                // and ShowTime are in milliseconds.
                _timeKeeping += 1;
                var currentTaskId = GetCurrentTaskId();
                var taskInfo = getTreasureBoxItemInfoById(currentTaskId);
                // When no item matches the current id (for example, id 0 because nothing is
                // unfinished), the countdown stops itself.
                if (taskInfo == null)
                {
                    ShowTime = 0;
                    _timeKeeping = 0;
                    _awardLeftTimer.Stop();
                    IsTimeKeeping = false;
                    return;
                }

                // Holds the elapsed milliseconds. For task 1, after 45 ticks this is 45000, so
                // ShowTime becomes 180000 − 45000 = 135000; at tick 180 it reaches 180000 and the
                // finish branch runs.
                var leftTimeKeeping = _timeKeeping * 1000;
                if (leftTimeKeeping >= taskInfo.AwardTime)
                {

                    _timeKeeping = 0;
                    ShowTime = 0;
                    taskInfo.CountTime = 0;
                    // Counting pauses before the request goes out, and _reqTimer makes it resume
                    // after 5 s even if no reply comes. The one-second timer itself keeps running
                    // throughout.
                    _canDoTask = false;
                    _reqTimer.Start();                      
                    ReqFinishBoxTaskDataAsync(taskInfo.TaskId);
                }
                else
                {
                    // This subtraction cannot underflow, because this branch runs only while the
                    // elapsed time is below AwardTime.
                    ShowTime = taskInfo.AwardTime - leftTimeKeeping;
                    taskInfo.CountTime = ShowTime;
                }
            }
            catch (Exception ex) { }
        }

        private TreasureBoxItemInfo getTreasureBoxItemInfoById(uint id)
        {
            try 
            {
                // A linear search over the items that returns the first matching TaskId; an id the
                // list lacks, or an enumeration error, yields null.
                foreach (var task in ItemsInfo)
                {
                    if (task.TaskId == id)
                    {
                        return task;
                    }
                }
            }
            catch(Exception ex){}
            return null;
        }

        private void _reqTimer_Tick(object send, EventArgs e)
        {
            try
            {
                // Runs once, 5 s after a finish notice: counting resumes, and the timer stops
                // itself so it never repeats.
                _canDoTask = true;
                _reqTimer.Stop();
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Claims the prize for one completed task; the reply is handled by
        /// OnReqAwardBoxPrizeDataAction.
        /// </summary>
        public void ReqAwardBoxPrizeDataAsync(uint taskId)
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }
                AwardBoxPrizeReq req = new AwardBoxPrizeReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lSid = lChanId;
                req.lSubSid = lSubChanId;
                // Convert.ToInt32 throws OverflowException for ids above int.MaxValue; the catch
                // below then logs the error, and no request is sent.
                req.iTaskId = System.Convert.ToInt32(taskId);
                req.iFromType = 10;
                req.fVersion = 1.0f;
                req.sTime = DateTime.Now.ToString();
                // The signature input is the eight fields joined in this exact order with no
                // separator, formatted with the current culture (fVersion 1.0f prints as 1).
                // sPassport is not assigned here, so its initial value from AwardBoxPrizeReq is
                // what gets hashed.
                var md5 = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
                                        req.tId.lUid, req.lSid, req.lSubSid, req.iTaskId,
                                        req.sPassport, req.iFromType, req.fVersion, req.sTime);
                // GetMD5String returns 32 lowercase hex characters, or an empty string if hashing
                // threw.
                req.sMd5 = GetMD5String(md5);
                TafReq pReq = new TafReq();
                pReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "awardBoxPrize");
                pReq.act += OnReqAwardBoxPrizeDataAction;
                pReq.eReqMode = TafReq.ReqModeTag.Rsp;
                Impl.NetRequest(pReq);
                TafLog pm = new TafLog("Req Is Sended");
                CommImpl.Impl.PostMessage(pm);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(), false);
                CommImpl.Impl.PostMessage(pm);
            }
        }

        private void OnReqAwardBoxPrizeDataAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    TafLog pm = new TafLog("Pack Is Null", true);
                    CommImpl.Impl.PostMessage(pm);
                    return;
                }

                var rsp = WupHelper.PacketToResp<AwardBoxPrizeRsp>(packet);
                if (rsp == null)
                {
                    TafLog pm = new TafLog("Rsp Is Null", true);
                    CommImpl.Impl.PostMessage(pm);
                    return;
                }
                // Code 0 copies the prize type and count from the reply. For example, type 8 with
                // count 600 marks the box claimed and shows gold_light.gif.
                if (rsp.iRspCode == 0)
                {
                    var iTaskId = System.Convert.ToUInt32(rsp.iTaskId);
                    var taskInfo = getTreasureBoxItemInfoById(iTaskId);
                    if (taskInfo == null)
                    {
                        return;
                    }
                    taskInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
                    taskInfo.AwardType = rsp.iItemType;
                    taskInfo.AwardCount = rsp.iCount;
                    taskInfo.CountTime = 0;
                    taskInfo.AnimPath = getAnimationPath(taskInfo.TaskState, rsp.iItemType, rsp.iCount);
                }
                else if (rsp.iRspCode == 502)
                {
                    // Code 502 also marks the task claimed, but stores kWaiGuaAwardType with a
                    // count of 0. This call leaves awardCount at 0, so every branch of
                    // getAnimationPath yields green_light.gif, whatever rsp.iItemType is.
                    var iTaskId = System.Convert.ToUInt32(rsp.iTaskId);
                    var taskInfo = getTreasureBoxItemInfoById(iTaskId);
                    if (taskInfo == null)
                    {
                        return;
                    }
                    taskInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED;
                    taskInfo.AwardType = kWaiGuaAwardType;
                    taskInfo.AwardCount = 0;
                    taskInfo.CountTime = 0;
                    taskInfo.AnimPath = getAnimationPath(taskInfo.TaskState, rsp.iItemType);
                }

                // Recomputed for every parsed reply, including codes other than 0 and 502, which
                // change no task.
                CanAwardCount = GetTreasureBoxCanAwardCount();
                IsAllAwarded = IsAllTaskAwarded();
                TafLog pm1 = new TafLog("Handle Is Successed");
                CommImpl.Impl.PostMessage(pm1);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
        }

        /// <summary>
        /// Reports that the countdown for taskId has reached its AwardTime. It uses the same user,
        /// channel and signature fields as the prize claim, but calls finishTaskNotice.
        /// </summary>
        private void ReqFinishBoxTaskDataAsync(uint taskId)
        {
            try
            {
                if (loginProxy == null)
                {
                    return;
                }
                FinishTaskNoticeReq req = new FinishTaskNoticeReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lSid = lChanId;
                req.lSubSid = lSubChanId;
                req.iTaskId = System.Convert.ToInt32(taskId);
                req.iFromType = 10;
                req.fVersion = 1.0f;
                req.sTime = DateTime.Now.ToString();
                var md5 = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
                                        req.tId.lUid, req.lSid, req.lSubSid, req.iTaskId,
                                        req.sPassport, req.iFromType, req.fVersion, req.sTime);
                req.sMd5 = GetMD5String(md5);
                TafReq pReq = new TafReq();
                pReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "finishTaskNotice");
                pReq.act += OnReqFinishBoxTaskDataAction;
                pReq.eReqMode = TafReq.ReqModeTag.Rsp;
                Impl.NetRequest(pReq);
                TafLog pm = new TafLog("Req Is Sended");
                CommImpl.Impl.PostMessage(pm);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
        }

        private void OnReqFinishBoxTaskDataAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    TafLog pm = new TafLog("Pack Is Null", true);
                    CommImpl.Impl.PostMessage(pm);
                    return;
                }
                var rsp = WupHelper.PacketToResp<FinishTaskNoticeRsp>(packet);
                if (rsp == null)
                {
                    TafLog pm = new TafLog("Rsp Is Null", true);
                    CommImpl.Impl.PostMessage(pm);
                    return;
                }

                // Counting is re-enabled as soon as any reply parses, even one carrying an error
                // code. A null packet or an unparsable reply leaves the re-enable to _reqTimer.
                _canDoTask = true;
                // Codes 0 and 502 both move the task to complete-unclaimed. On the next tick,
                // GetCurrentTaskId skips this task and the countdown moves to the next unfinished
                // one.
                if (rsp.iRspCode == 0 || rsp.iRspCode == 502)
                {
                    var iTaskId = System.Convert.ToUInt32(rsp.iTaskId);
                    var taskInfo = getTreasureBoxItemInfoById(iTaskId);
                    if (taskInfo == null)
                    {
                        return;
                    }
                    taskInfo.TaskState = TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD;
                    taskInfo.AwardType = 0;
                    taskInfo.AwardCount = 0;
                    taskInfo.CountTime = 0;
                    taskInfo.AnimPath = getAnimationPath(taskInfo.TaskState);
                    // Zeroing again drops any seconds counted after _reqTimer re-enabled counting,
                    // so the next task's countdown starts from this reply.
                    _timeKeeping = 0;
                    CanAwardCount = GetTreasureBoxCanAwardCount();
                }
                TafLog pm1 = new TafLog("Handle Is Successed");
                CommImpl.Impl.PostMessage(pm1);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(), true);
                CommImpl.Impl.PostMessage(pm);
            }
        }




        /// <summary>
        /// 获取可领取数量
        /// </summary>
        /// <returns>数量</returns>
        private uint GetTreasureBoxCanAwardCount()
        {
            try
            {
                // Counts complete-unclaimed items; for example, tasks 1 and 2 finished with one of
                // them claimed gives 1. An exception during enumeration returns 0.
                uint canAwardCount = 0;
                foreach (var task in ItemsInfo)
                {
                    if (task.TaskState == TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_UNAWARD)
                    {
                        canAwardCount += 1;
                    }
                }
                return canAwardCount;
            }
            catch (Exception ex) { }
            return 0;
        }

        /// <summary>
        /// 判断是否所有任务均领取
        /// </summary>
        /// <returns>判断结果</returns>
        private bool IsAllTaskAwarded()
        {
            try
            {
                // True only when every item is claimed; an empty ItemsInfo also yields true.
                foreach (var task in ItemsInfo)
                {
                    if (task.TaskState != TreasureBoxItemInfo.TreasureTaskState.TASK_STATE_COMPLETE_AWARDED)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex) { }
            return false;
        }

        private void OnCleanEvent()
        {
            try
            {
                // Clears the counts and the countdown and rebuilds the placeholder tasks.
                // _reqTimer, IsWatching and IsLogin are left as they are.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    CanAwardCount = 0;
                    _timeKeeping = 0;
                    ShowTime = 0;
                    if (_awardLeftTimer.Enabled)
                    {
                        _awardLeftTimer.Stop();
                        IsTimeKeeping = false;
                    }
                    ResetTaskItemInfo();
                    // Refetches only when both flags are set, so server data replaces the
                    // placeholders immediately; otherwise the next login or live start fetches.
                    if (IsWatching && IsLogin)
                    {
                        ReqTreasureBoxInfoDataAsync();
                    }
                });
                TafLog pm = new TafLog("Clean Event Arrived");
                CommImpl.Impl.PostMessage(pm);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
        }

        /// <summary>
        /// Stops both timers, clears the channel ids and zeroes the countdowns. IsLogin and the
        /// tasks' states remain as they were.
        /// </summary>
        public override void Cleanup()
        {
            try
            {
                IsWatching = false;
                lChanId = 0;
                lSubChanId = 0;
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
                foreach (var taskInfo in ItemsInfo)
                {
                    taskInfo.CountTime = 0;
                }
                TaskInfoToPrizeImage.ResetImage();
                TafLog pm = new TafLog("Handle Is Successed");
                CommImpl.Impl.PostMessage(pm);
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
           
        }

        private void ResetTaskItemInfo()
        {
            try
            {
                // One record with iStat 0 is shared by all six items. CreateTreasureBoxItemInfo
                // only reads it, so each item is created unfinished, with ids 1 to 6 and their own
                // AwardTime.
                var taskInfo = new BoxTaskInfo();
                taskInfo.iStat = 0;
                taskInfo.iItemType = 0;
                taskInfo.iItemCount = 0;
                var vTemp = new ObservableCollection<TreasureBoxItemInfo>();
                for (uint i = 1; i <= 6; i++)
                {
                    vTemp.Add(CreateTreasureBoxItemInfo(i,taskInfo));
                }
                // Assigning through the property raises a change notification, so bound views pick
                // up the new list.
                ItemsInfo = vTemp;
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
           
        }


        /// <summary>
        /// MD5加密信息串
        /// </summary>
        /// <param name="text">需要加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        private string GetMD5String(string text)
        {
            try
            {
                MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();
                byte[] pwdBuf = md5CSP.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder pwd = new StringBuilder();
                for (int i = 0; i < pwdBuf.Length; i++)
                {
                    // "x2" writes two lowercase hex digits per byte, so the 16-byte digest becomes
                    // a 32-character string.
                    pwd.Append(pwdBuf[i].ToString("x2"));
                }
                return pwd.ToString();
            }
            catch (Exception ex)
            {
                TafLog pm = new TafLog(ex.Message.ToString(),true);
                CommImpl.Impl.PostMessage(pm);
            }
            return "";
        }

        // 以下代码为属性项
        #region Properties
        /// <summary>
        /// 物资信息集合
        /// </summary>
        public ObservableCollection<TreasureBoxItemInfo> ItemsInfo
        {
            get
            {
                return this._itemsInfo;
            }

            set
            {
                // MvvmLight's Set raises PropertyChanged only when the value differs, so assigning
                // a new collection always notifies; edits to items inside the current list do not
                // pass through this setter.
                Set("ItemsInfo", ref _itemsInfo, value);
            }
        }

        /// <summary>
        /// 是否直播状态
        /// </summary>
        public bool IsWatching
        {
            get
            {
                return this._isWatching;
            }
            set
            {
                // Set by live start/stop notices and by Cleanup; a fetch needs both this and
                // IsLogin to be true.
                Set("IsWatching", ref _isWatching, value);
            }
        }

        /// <summary>
        /// 可领次数
        /// </summary>
        public uint CanAwardCount
        {
            get
            {
                return this._canAwardCount;
            }

            set
            {
                // Recomputed after box-info, finish and prize replies, and zeroed on logout, the
                // reset event and Cleanup.
                Set("CanAwardCount", ref _canAwardCount, value);
            }
        }

        /// <summary>
        /// 是否全部领取
        /// </summary>
        public bool IsAllAwarded
        {
            get
            {
                return this._isAllAwarded;
            }

            set
            {
                // Updated only after box-info and prize replies.
                Set("IsAllAwarded", ref _isAllAwarded, value);
            }
        }

        /// <summary>
        /// 是否开始计时
        /// </summary>
        public bool IsTimeKeeping
        {
            get
            {
                return this._isTimeKeeping;
            }

            set
            {
                // Becomes true when _awardLeftTimer starts and stays true while counting is paused
                // for a pending finish notice.
                Set("IsTimeKeeping", ref _isTimeKeeping, value);
            }
        }

        /// <summary>
        /// 倒计时的显示时间(显示用的)
        /// </summary>
        public uint ShowTime
        {
            get
            {
                return this._showTime;
            }

            set
            {
                // Remaining milliseconds of the current task (for example, 135000 after 45 s of
                // task 1), and 0 when idle or just after a task finishes.
                Set("ShowTime", ref _showTime, value);
            }
        }

        /// <summary>
        /// 是否登陆
        /// </summary>
        public bool IsLogin
        {
            get
            {
                return this._isLogin;
            }

            set
            {
                // Set from the login proxy's state and events; only logout clears it.
                Set("IsLogin", ref _isLogin, value);
            }
        } 
        #endregion
    }
}
