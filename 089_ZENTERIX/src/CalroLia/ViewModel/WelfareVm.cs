using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Web;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;
using DaldeVio.Helpers;
using CalroLia.Common;
using CalroLia.Helper;
using CalroLia.Model;
using PriviZa;
using PriviZa.Req;
using PriviZa.Rsp;
using VelreNex.Applet;
using VelreNex.DradaLix;
using VelreNex.HYShader;
using VelreNex.WelriVo;
using Wup;

namespace CalroLia.ViewModel
{
    /// <summary>
    /// The room's welfare state shared by the box entrance and the welfare window: the timing boxes
    /// of the anchor's room, the task list, the user's points and the award notice.
    /// </summary>
    public class WelfareVm : ViewModelBase
    {
        private static readonly Lazy<WelfareVm> Lazy = new(() => new WelfareVm());

        public static WelfareVm Instance => Lazy.Value;

        private BusImpl _busImpl;
        private IModulePlugin _welfareProxy;
        private Timer _boxTimer;
        private int _iFromType = WelfareConst.FromLiveRoom;
        private string _lastWndUrl = "";

        // The ad video box being watched: getADTask/awardADTask values, as the room's box module keeps them.
        private string _sAdTaskId = "";
        private int _iOpType = 2;
        private int _iRoundLoopStart;

        private WelfareVm()
        {
            InitBusImpl();
        }

        #region 属性

        private long _anchorPid;

        public long AnchorPid
        {
            get => _anchorPid;
            set => SetProperty(ref _anchorPid, value);
        }

        private int _categoryId;

        public int CategoryId
        {
            get => _categoryId;
            set => SetProperty(ref _categoryId, value);
        }

        private bool _awardVisible;

        /// <summary>
        /// Shows the award notice (BoxAwardView) after a box has been claimed.
        /// </summary>
        public bool AwardVisible
        {
            get => _awardVisible;
            set => SetProperty(ref _awardVisible, value);
        }

        private ObservableCollection<BoxAward> _awardInfo = new();

        public ObservableCollection<BoxAward> AwardInfo
        {
            get => _awardInfo;
            set => SetProperty(ref _awardInfo, value);
        }

        private System.Windows.Media.Imaging.BitmapImage _qrCodeBmp;

        /// <summary>The QR code of a coop task's jump URL.</summary>
        public System.Windows.Media.Imaging.BitmapImage QrCodeBmp
        {
            get => _qrCodeBmp;
            set => SetProperty(ref _qrCodeBmp, value);
        }

        private bool _showQrCode;

        public bool ShowQrCode
        {
            get => _showQrCode;
            set => SetProperty(ref _showQrCode, value);
        }

        private ObservableCollection<BoxItem> _boxItems = new();

        public ObservableCollection<BoxItem> BoxItems
        {
            get => _boxItems;
            set => SetProperty(ref _boxItems, value);
        }

        private string _boxTitle = "";

        public string BoxTitle
        {
            get => _boxTitle;
            set => SetProperty(ref _boxTitle, value);
        }

        private string _boxIcon = "";

        public string BoxIcon
        {
            get => _boxIcon;
            set => SetProperty(ref _boxIcon, value);
        }

        private ObservableCollection<UserTaskItemInfo> _taskItemInfoInRoom = new();

        public ObservableCollection<UserTaskItemInfo> TaskItemInfoInRoom
        {
            get => _taskItemInfoInRoom;
            set => SetProperty(ref _taskItemInfoInRoom, value);
        }

        private int _taskFinishCount;

        /// <summary>
        /// Claimable boxes and finished, unclaimed tasks; the entrance shows its red point while above 0.
        /// </summary>
        public int TaskFinishCount
        {
            get => _taskFinishCount;
            set
            {
                SetProperty(ref _taskFinishCount, value);
                IsRedPoint = value > 0;
            }
        }

        private bool _isRedPoint;

        public bool IsRedPoint
        {
            get => _isRedPoint;
            set => SetProperty(ref _isRedPoint, value);
        }

        private long _userIntegralNum;

        public long UserIntegralNum
        {
            get => _userIntegralNum;
            set => SetProperty(ref _userIntegralNum, value);
        }

        /// <summary>A refusal, shown over the window and hidden after 3 s.</summary>
        public DaldeVio.Module.Welfare.Model.ToastInfo PopupToastInfo { get; } = new(3000);

        #endregion

        #region 消息总线

        private void InitBusImpl()
        {
            if (_busImpl == null)
            {
                _busImpl = new BusImpl();
                _busImpl.InvokeBusRecv = OnBusRecvMsg;
                MsgService.Register(_busImpl);
            }
        }

        private void OnBusRecvMsg(string uri, List<byte> data, IMsgBus sender, bool bcross,
            Dictionary<string, object> objMap)
        {
            try
            {
                if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    var msg = WupHelper.ByteToResp<LoginStateChangeNotcie>(data.ToArray());
                    ClearAdTask();
                    if (msg != null && msg.bLogined)
                    {
                        RefreshTaskCenterAndIntegral();
                        GetLiveBoxGrowthTimingBox();
                    }
                }
                else if (uri == typeof(BeginLiving).ToString())
                {
                    OnEnterRoom(WupHelper.ByteToResp<BeginLiving>(data.ToArray()));
                }
                else if (uri == typeof(LeaveRoom).ToString())
                {
                    OnLeaveRoom();
                }
                else if (uri == typeof(GrayFilterNotice).ToString())
                {
                    var msg = WupHelper.ByteToResp<GrayFilterNotice>(data.ToArray());
                    // Only a gray-filter level above 2 greys the welfare views, as for the room's box.
                    GrayFilterManager.Instance.SetWelfareCenterActGrayFilter(msg != null && msg.GrayFilterLevel > 2);
                }
                else if (uri == typeof(InitBoxInfo).ToString())
                {
                    var msg = WupHelper.ByteToResp<InitBoxInfo>(data.ToArray());
                    if (msg != null)
                    {
                        BoxIcon = msg.BoxIcon;
                        BoxTitle = msg.BoxName;
                    }
                }
                else if (uri == typeof(AdvertiseTrBoxVideoMsg).ToString())
                {
                    OnAdvertiseTrBoxVideo(WupHelper.ByteToResp<AdvertiseTrBoxVideoMsg>(data.ToArray()));
                }
                else if (uri == typeof(GetNextVedioReq).ToString())
                {
                    var msg = WupHelper.ByteToResp<GetNextVedioReq>(data.ToArray());
                    // A watched video with a task id claims its round and asks for the next one.
                    if (msg != null && !string.IsNullOrEmpty(msg.sTaskId))
                    {
                        _iOpType = 1;
                        _iRoundLoopStart = msg.iRound;
                        AwardAdTask(msg.sADuuid, msg.sTaskId);
                    }
                }
                else if (uri == typeof(OpenWXGameState).ToString())
                {
                    OnUpdateUserLevelTaskProgress(WupHelper.ByteToResp<OpenWXGameState>(data.ToArray()));
                }
                else if (uri == typeof(AdvertiseTrBoxTaskMsg).ToString())
                {
                    // A game opened from a task card: its progress shows in the refreshed task list.
                    RefreshTaskCenterAndIntegral();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void SetWelfareProxyPlugin(IModulePlugin plugin)
        {
            _welfareProxy = plugin;
        }

        #endregion

        #region 房间

        public void OnEnterRoom(BeginLiving msg)
        {
            try
            {
                if (msg == null)
                {
                    LogHelper.LogError("OnEnterRoom error, msg is null");
                    return;
                }
                if (!msg.bEnter)
                {
                    OnLeaveRoom();
                    return;
                }

                AnchorPid = msg.lPid;
                CategoryId = msg.iGameId;
                LogHelper.LogInfo($"OnEnterRoom pid:{msg.lPid}, gameId:{msg.iGameId}");
                GetLiveBoxGrowthTimingBox();
                RefreshTaskCenterAndIntegral();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnLeaveRoom()
        {
            StopBoxTimer();
            AnchorPid = 0;
            CategoryId = 0;
            BoxItems = new ObservableCollection<BoxItem>();
            ClearAdTask();
        }

        /// <summary>
        /// Opening the window refreshes boxes, points, the point mall and the tasks.
        /// </summary>
        public void WndStateChanged(ELiveBoxPageFromType fromType, bool bOpen)
        {
            _iFromType = (int)fromType;
            if (bOpen)
            {
                GetLiveBoxGrowthTimingBox();
                GetUserPointCount();
                GetLiveBoxUserGrowthPage();
            }
        }

        #endregion

        #region 宝箱

        /// <summary>
        /// 获取直播间宝箱列表
        /// </summary>
        public void GetLiveBoxGrowthTimingBox()
        {
            try
            {
                var tReq = new ZENTERIX.GetLiveBoxGrowthTimingBoxReq()
                {
                    tId = FXService.Instance.UserId(),
                    iFromType = _iFromType,
                    lPid = AnchorPid,
                    mpExtend = new Dictionary<string, string>(),
                };
                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "wupui", "getLiveBoxGrowthTimingBox"),
                    OnCallRsp = OnGetLiveBoxGrowthTimingBox,
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal void OnGetLiveBoxGrowthTimingBox(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"getLiveBoxGrowthTimingBox error, iSuccess:{obj?.iSuccess}, retCode:{obj?.retCode}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.GetLiveBoxGrowthTimingBoxRsp>(obj.rspPack);
                if (rsp?.tModule == null)
                {
                    LogHelper.LogError("getLiveBoxGrowthTimingBox error, rsp.tModule is null, sMessage:" + rsp?.sMessage);
                    return;
                }

                var boxItems = new ObservableCollection<BoxItem>();
                foreach (var box in rsp.tModule.vBox ?? new List<ZENTERIX.LiveBoxInfo>())
                {
                    var item = new BoxItem()
                    {
                        TaskId = box.iId,
                        BoxType = box.iBizType,
                        AdTaskId = box.iId.ToString(),
                        ResourceType = box.iResourceType,
                        Title = box.tTemplate?.sTitle ?? "",
                        IconUrl = rsp.tModule.sIcon,
                        MpExtend = box.mpExtend ?? new Dictionary<string, string>(),
                        Status = box.iStatus,
                        TimeWait = box.iTimeWait,
                    };
                    foreach (var award in box.vAward ?? new List<ZENTERIX.LiveBoxAward>())
                    {
                        item.Awards.Add(ToBoxAward(award));
                    }
                    item.ButtonText = GetBoxButtonText(item);
                    boxItems.Add(item);
                    WelfareReport.BoxImpressionReport(item.Status, "直播间", item.TaskId, item.BoxType);
                }

                BoxTitle = rsp.tModule.sTitle;
                BoxIcon = rsp.tModule.sIcon;
                BoxItems = boxItems;
                UpdateTaskFinishCount();
                if (boxItems.Any(b => b.Status == WelfareConst.BoxStatusTiming))
                {
                    StartBoxTimer();
                }
                LogHelper.LogInfo($"getLiveBoxGrowthTimingBox finish, box count:{boxItems.Count}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private static BoxAward ToBoxAward(ZENTERIX.LiveBoxAward award)
        {
            return new BoxAward()
            {
                Type = award.iType,
                Count = award.iCount,
                Name = award.sName,
                IconUrl = award.sIcon,
            };
        }

        private static string GetBoxButtonText(BoxItem item)
        {
            switch (item.Status)
            {
                case WelfareConst.BoxStatusFinished:
                    return "领取";
                case WelfareConst.BoxStatusReceived:
                    return "已领取";
                case WelfareConst.BoxStatusTiming:
                    return item.BoxType == WelfareConst.BoxBizAdVideo
                        ? "看视频"
                        : $"{item.TimeWait / 60:00}:{item.TimeWait % 60:00}";
            }
            return "";
        }

        private void UpdateTaskFinishCount()
        {
            TaskFinishCount = BoxItems.Count(b => b.Status == WelfareConst.BoxStatusFinished)
                              + TaskItemInfoInRoom.Count(t => t.IsFinished && !t.IsReceived);
        }

        private void StartBoxTimer()
        {
            if (_boxTimer == null)
            {
                _boxTimer = new Timer(1000);
                _boxTimer.Elapsed += (s, e) => BoxTimerTick();
            }
            _boxTimer.Start();
        }

        private void StopBoxTimer()
        {
            _boxTimer?.Stop();
        }

        /// <summary>
        /// Counts the timing boxes down; one that reaches 0 is reported finished to the server.
        /// </summary>
        internal void BoxTimerTick()
        {
            try
            {
                bool anyTiming = false;
                foreach (var item in BoxItems.ToList())
                {
                    if (item.Status != WelfareConst.BoxStatusTiming || item.BoxType == WelfareConst.BoxBizAdVideo)
                    {
                        continue;
                    }

                    if (item.TimeWait > 0)
                    {
                        item.TimeWait--;
                        item.ButtonText = GetBoxButtonText(item);
                    }
                    if (item.TimeWait <= 0)
                    {
                        FinishLiveBox(item);
                    }
                    else
                    {
                        anyTiming = true;
                    }
                }
                if (!anyTiming)
                {
                    StopBoxTimer();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void FinishLiveBox(BoxItem item)
        {
            try
            {
                // Marked finished locally until the answer says otherwise, so the tick asks only once.
                item.Status = WelfareConst.BoxStatusFinished;
                var tReq = new ZENTERIX.FinishLiveBoxReq()
                {
                    tId = FXService.Instance.UserId(),
                    iBoxId = item.TaskId,
                    iResourceType = item.ResourceType,
                    iFromType = _iFromType,
                    lPid = AnchorPid,
                    mpExtend = item.MpExtend,
                };
                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "wupui", "finishLiveBox"),
                    OnCallRsp = OnFinishLiveBox,
                    reqContext = item,
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnFinishLiveBox(TafRsp obj)
        {
            try
            {
                if (obj?.reqContext is not BoxItem item)
                {
                    return;
                }
                if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"finishLiveBox error, iSuccess:{obj.iSuccess}, retCode:{obj.retCode}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.FinishLiveBoxRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("finishLiveBox error, rsp is null");
                    return;
                }
                item.Status = rsp.iBoxStatus;
                item.ButtonText = GetBoxButtonText(item);
                UpdateTaskFinishCount();
                LogHelper.LogInfo($"finishLiveBox finish, box:{item.TaskId}, iBoxStatus:{rsp.iBoxStatus}, sMessage:{rsp.sMessage}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 领取宝箱
        /// </summary>
        public void AwardLiveBox(BoxItem item)
        {
            try
            {
                if (item == null || item.Status != WelfareConst.BoxStatusFinished)
                {
                    return;
                }

                var tReq = new ZENTERIX.AwardLiveBoxReq()
                {
                    tId = FXService.Instance.UserId(),
                    iBoxId = item.TaskId,
                    iResourceType = item.ResourceType,
                    iFromType = _iFromType,
                    lPid = AnchorPid,
                    mpExtend = item.MpExtend,
                };
                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "wupui", "awardLiveBox"),
                    OnCallRsp = OnAwardLiveBox,
                    reqContext = item,
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal void OnAwardLiveBox(TafRsp obj)
        {
            int status = 0;
            if (obj?.reqContext is not BoxItem item)
            {
                return;
            }

            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"awardLiveBox error, iSuccess:{obj.iSuccess}");
                    return;
                }
                if (obj.retCode != 0)
                {
                    // 927 asks for a bound phone, 929 for the safety check, as in the main client.
                    if (obj.retCode == 927)
                    {
                        PopupToastInfo.ToastText = "绑定手机后才能继续领取宝箱哦~";
                    }
                    else if (obj.retCode == 929)
                    {
                        MsgService.PostMsg(new UserSafeVerify());
                    }
                    LogHelper.LogError($"awardLiveBox error, retCode:{obj.retCode}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.AwardLiveBoxRsp>(obj.rspPack);
                if (rsp?.tAuth == null)
                {
                    LogHelper.LogError("awardLiveBox error, rsp or rsp.tAuth is null");
                    return;
                }

                if (rsp.iBoxStatus == 0 && rsp.tAuth.iId == 0)
                {
                    status = 1;
                    item.Status = WelfareConst.BoxStatusReceived;
                    item.ButtonText = GetBoxButtonText(item);
                    var awards = new ObservableCollection<BoxAward>();
                    foreach (var award in rsp.vAward ?? new List<ZENTERIX.LiveBoxAward>())
                    {
                        awards.Add(ToBoxAward(award));
                    }
                    AwardInfo = awards;
                    AwardVisible = true;
                }
                else if (!string.IsNullOrEmpty(rsp.tAuth.sContent))
                {
                    PopupToastInfo.ToastText = rsp.tAuth.sContent;
                }
                UpdateTaskFinishCount();
                LogHelper.LogInfo($"awardLiveBox finish, sMessage:{rsp.sMessage}, iBoxStatus:{rsp.iBoxStatus}, tAuthId:{rsp.tAuth.iId}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                WelfareReport.BoxAwardReport(status, "直播间", item.TaskId, item.BoxType);
            }
        }

        #endregion

        #region 广告视频宝箱

        /// <summary>
        /// Asks the room's ad module, through the welfare proxy, for the video of an ad box.
        /// </summary>
        public void LoadAdvertiseCfg(string taskId, int iCode, string from)
        {
            try
            {
                _sAdTaskId = taskId;
                if (_welfareProxy == null)
                {
                    LogHelper.LogError("LoadAdvertiseCfg error, welfare proxy is null");
                    return;
                }

                var videoReq = new TreasureBoxVideoReq()
                {
                    AdvReqInfo = new AdvReq(),
                    BoxIconUrl = BoxIcon,
                    BoxType = WelfareConst.BoxBizAdVideo.ToString(),
                };
                var busData = new AdvReqBusData()
                {
                    MsgBusName = videoReq.GetType().ToString(),
                    vData = WupHelper.RespToBytes(videoReq).ToList(),
                    ReqAdvType = (int)EAdvertiseType.TreasureBoxVideoReq,
                };
                _welfareProxy.SetBusData(new Dictionary<string, object>
                {
                    { typeof(AdvReqBusData).ToString(), busData }
                });
                LogHelper.LogInfo($"LoadAdvertiseCfg taskId:{taskId}, iCode:{iCode}, from:{from}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ClearAdTask()
        {
            _sAdTaskId = "";
            _iOpType = 2;
            _iRoundLoopStart = 0;
        }

        /// <summary>
        /// The ad video came: the server gives the round and award of the ad task.
        /// </summary>
        private void OnAdvertiseTrBoxVideo(AdvertiseTrBoxVideoMsg msg)
        {
            if (msg?.AdvInfo == null || string.IsNullOrEmpty(_sAdTaskId))
            {
                LogHelper.LogError("AdvertiseTrBoxVideoMsg without ad or ad task");
                return;
            }

            var tReq = new ZENTERIX.GetADTaskReq()
            {
                tId = FXService.Instance.UserId(),
                iBusiness = WelfareConst.AdBusiness,
                sTaskId = _sAdTaskId,
                iOpType = _iOpType,
                iRoundLoopStart = _iRoundLoopStart,
            };
            var req = new TafReq()
            {
                reqPack = WupHelper.MakeupPacket(tReq, "wupui", "getADTask"),
                OnCallRsp = OnGetADTask,
                reqContext = _sAdTaskId,
            };
            NetService.Instance.Req(req);
        }

        private void OnGetADTask(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"getADTask error, iSuccess:{obj?.iSuccess}, retCode:{obj?.retCode}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.GetADTaskRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("getADTask error, rsp is null");
                    return;
                }

                // A round past the maximum, or no rounds at all, leaves nothing to watch: the box is received.
                if (rsp.iRound > rsp.iRoundMax || rsp.iRoundMax == 0)
                {
                    foreach (var item in BoxItems.Where(b => b.AdTaskId == (string)obj.reqContext))
                    {
                        item.Status = WelfareConst.BoxStatusReceived;
                        item.ButtonText = GetBoxButtonText(item);
                    }
                }
                LogHelper.LogInfo($"getADTask finish, iRound:{rsp.iRound}, iRoundMax:{rsp.iRoundMax}, sAwardDesc:{rsp.sAwardDesc}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void AwardAdTask(string uuid, string taskId)
        {
            try
            {
                var tReq = new ZENTERIX.AwardADTaskReq()
                {
                    tId = FXService.Instance.UserId(),
                    iBusiness = WelfareConst.AdBusiness,
                    sTaskId = taskId,
                    iOpType = _iOpType,
                    sADuuid = uuid,
                    iRoundLoopStart = _iRoundLoopStart,
                };
                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "wupui", "awardADTask"),
                    OnCallRsp = OnAwardADTask,
                    reqContext = taskId,
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnAwardADTask(TafRsp obj)
        {
            if (obj == null || obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
            {
                LogHelper.LogError($"awardADTask error, iSuccess:{obj?.iSuccess}, retCode:{obj?.retCode}");
                return;
            }

            var rsp = WupHelper.PacketToResp<ZENTERIX.AwardADTaskRsp>(obj.rspPack);
            if (rsp == null)
            {
                LogHelper.LogError("awardADTask error, rsp is null");
                return;
            }
            // Each claimed round asks for the next video with the server's code.
            LoadAdvertiseCfg((string)obj.reqContext, rsp.iCode, "next");
            RefreshTaskCenterAndIntegral();
        }

        #endregion

        #region 任务和积分

        /// <summary>
        /// A task's button: a finished task claims its prize, a coop task shows its QR code, any other
        /// runs its jump URL through 096's task action, off the calling thread as 096 does.
        /// </summary>
        public void OnTaskClick(UserTaskItemInfo it)
        {
            if (it == null)
            {
                return;
            }
            if (it.IsFinished)
            {
                ReceiveUserLevelTaskPrize(it.TaskId, it);
                return;
            }
            if (it.GenerateQrCode)
            {
                ShowQrCode = true;
                QrCodeBmp = DaldeVio.Helpers.Helper.GetBitmapCode(it.JumpUrl, 200);
            }
            else
            {
                System.Threading.Tasks.Task.Run(() => DaldeVio.Module.Welfare.ViewModel.WelfareVm.OnCallZenterixAction(it.JumpUrl));
            }
            WelfareReport.TaskAwardReport(it, -1, "直播间");
        }

        public void ReceiveUserLevelTaskPrize(int iTaskId, UserTaskItemInfo it)
        {
            try
            {
                var tReq = new ZENTERIX.ReceiveUserLevelTaskPrizeReq()
                {
                    tId = FXService.Instance.UserId(true),
                    iTaskId = iTaskId,
                };
                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "commui", "receiveUserLevelTaskPrize"),
                    OnCallRsp = OnReceiveUserLevelTaskPrize,
                    reqContext = it,
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// A prize given reloads points and tasks; a refusal shows the server's message.
        /// </summary>
        internal void OnReceiveUserLevelTaskPrize(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"receiveUserLevelTaskPrize error, iSuccess:{obj?.iSuccess}");
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.ReceiveUserLevelTaskPrizeRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("receiveUserLevelTaskPrize error, rsp is null");
                    return;
                }
                bool isSuccess = obj.retCode == 0 && rsp.iSuccess == 1;
                WelfareReport.TaskAwardReport(obj.reqContext as UserTaskItemInfo, isSuccess ? 1 : 0, "直播间");
                if (!isSuccess)
                {
                    if (!string.IsNullOrWhiteSpace(rsp.sMessage))
                    {
                        PopupToastInfo.ToastText = rsp.sMessage;
                    }
                    LogHelper.LogError($"receiveUserLevelTaskPrize error, retCode:{obj.retCode}, sMessage:{rsp.sMessage}");
                    return;
                }
                RefreshTaskCenterAndIntegral();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// A game opened from a task card counts one step of its task; the list is then refreshed.
        /// </summary>
        private void OnUpdateUserLevelTaskProgress(OpenWXGameState msg)
        {
            try
            {
                if (msg == null)
                {
                    return;
                }
                var tReq = new ZENTERIX.UpdateUserLevelTaskProgressReq()
                {
                    tId = FXService.Instance.UserId(),
                    sBizId = msg.sBizId,
                    iTaskId = msg.iTaskId,
                    // 0 updates the progress (1 the state), by one step.
                    iUpdateType = 0,
                    iUpdateValue = 1,
                    lUpdateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                    sUpdateId = "",
                };
                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "commui", "updateUserLevelTaskProgress"),
                    OnCallRsp = OnUpdateUserLevelTaskProgressRsp,
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnUpdateUserLevelTaskProgressRsp(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"updateUserLevelTaskProgress error, iSuccess:{obj?.iSuccess}, retCode:{obj?.retCode}");
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.UpdateUserLevelTaskProgressRsp>(obj.rspPack);
                // iSuccess 0 is the server's refusal.
                if (rsp == null || rsp.iSuccess == 0)
                {
                    LogHelper.LogError("updateUserLevelTaskProgress refused, " + rsp?.sMessage);
                    return;
                }
                RefreshTaskCenterAndIntegral();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 刷新任务中心和积分
        /// </summary>
        public void RefreshTaskCenterAndIntegral()
        {
            GetUserPointCount();
            GetLiveBoxMixedTaskModule();
        }

        private void GetUserPointCount()
        {
            try
            {
                var tReq = new ZENTERIX.GetUserPointCountReq()
                {
                    tId = FXService.Instance.UserId(),
                };
                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "wupui", "getUserPointCount"),
                    OnCallRsp = OnGetUserPointCount,
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGetUserPointCount(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"getUserPointCount error, iSuccess:{obj?.iSuccess}, retCode:{obj?.retCode}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.GetUserPointCountRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("getUserPointCount error, rsp is null");
                    return;
                }
                UserIntegralNum = rsp.lPointCount;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void GetLiveBoxMixedTaskModule()
        {
            try
            {
                var tReq = new ZENTERIX.GetLiveBoxMixedTaskModuleReq()
                {
                    tId = FXService.Instance.UserId(),
                    iFromType = _iFromType,
                    lPid = AnchorPid,
                };
                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "wupui", "getLiveBoxMixedTaskModule"),
                    OnCallRsp = OnGetLiveBoxMixedTaskModule,
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGetLiveBoxMixedTaskModule(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"getLiveBoxMixedTaskModule error, iSuccess:{obj?.iSuccess}, retCode:{obj?.retCode}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.GetLiveBoxMixedTaskModuleRsp>(obj.rspPack);
                if (rsp?.tModule?.vTask == null)
                {
                    LogHelper.LogError("getLiveBoxMixedTaskModule error, rsp.tModule is null, sMessage:" + rsp?.sMessage);
                    return;
                }
                LiveBoxMixedTaskModuleHandle(rsp.tModule);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void LiveBoxMixedTaskModuleHandle(ZENTERIX.LiveBoxMixedTaskModule module)
        {
            try
            {
                var tasks = new ObservableCollection<UserTaskItemInfo>();
                foreach (var task in module?.vTask ?? new List<ZENTERIX.LiveBoxMixedTask>())
                {
                    // Type 0 is a user-level task; the boxes (type 1) come from the room's box list.
                    if (task.iType != 0 || task.vData == null)
                    {
                        continue;
                    }
                    var param = WupHelper.ByteToResp<ZENTERIX.UserLevelTaskInfo>(task.vData.ToArray());
                    if (param == null)
                    {
                        continue;
                    }
                    var item = new UserTaskItemInfo()
                    {
                        TaskId = param.iId,
                        TaskType = param.iType,
                        Title = param.sTitle,
                        BizId = param.sBizId,
                        JumpUrl = param.sTaskAction,
                        TaskTemplate = param.sTaskTemplate,
                        GenerateQrCode = param.sTaskTemplate == "coop_task",
                        IsFinished = param.iProgress >= param.iTarget,
                        IsReceived = param.iReceivePrize == 1,
                        IndexPos = tasks.Count + 1,
                    };
                    item.ButtonText = item.IsReceived ? "已领取"
                        : item.IsFinished ? "领取"
                        : string.IsNullOrWhiteSpace(param.sTaskText) ? "去完成" : param.sTaskText;
                    tasks.Add(item);
                    WelfareReport.TaskExposureReport(item, "直播间");
                }
                TaskItemInfoInRoom = tasks;
                UpdateTaskFinishCount();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private ObservableCollection<UserPointExchangeInfo> _pointExchangeItems = new();

        public ObservableCollection<UserPointExchangeInfo> PointExchangeItems
        {
            get => _pointExchangeItems;
            set => SetProperty(ref _pointExchangeItems, value);
        }

        /// <summary>
        /// 获取积分商城和任务: the room's growth page holds the point mall (module 9) and the tasks (module 11).
        /// </summary>
        private void GetLiveBoxUserGrowthPage()
        {
            try
            {
                var tReq = new ZENTERIX.GetLiveBoxUserGrowthPageReq()
                {
                    tId = FXService.Instance.UserId(),
                    iFromType = _iFromType,
                    lPid = AnchorPid,
                };
                var req = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tReq, "wupui", "getLiveBoxUserGrowthPage"),
                    OnCallRsp = OnGetLiveBoxUserGrowthPage,
                };
                NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGetLiveBoxUserGrowthPage(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogHelper.LogError($"getLiveBoxUserGrowthPage error, iSuccess:{obj?.iSuccess}, retCode:{obj?.retCode}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.GetLiveBoxUserGrowthPageRsp>(obj.rspPack);
                foreach (var module in rsp?.vModule ?? new List<ZENTERIX.LiveBoxPageModule>())
                {
                    if (module.vData == null)
                    {
                        continue;
                    }
                    if (module.iType == 9) // 积分商城模块
                    {
                        var param = WupHelper.ByteToResp<ZENTERIX.LiveBoxPointMallModule>(module.vData.ToArray());
                        PointMallHandle(param?.tPointMall?.vItemList);
                    }
                    else if (module.iType == 11) // 任务推荐区
                    {
                        LiveBoxMixedTaskModuleHandle(WupHelper.ByteToResp<ZENTERIX.LiveBoxMixedTaskModule>(module.vData.ToArray()));
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void PointMallHandle(List<ZENTERIX.UserPointExchangeItem> vItemList)
        {
            var list = new ObservableCollection<UserPointExchangeInfo>();
            // At most 5 cards, IndexPos 1 to 5, as in the main client's welfare centre.
            foreach (var item in (vItemList ?? new List<ZENTERIX.UserPointExchangeItem>()).Take(5))
            {
                var data = new UserPointExchangeInfo()
                {
                    ItemId = item.lItemId,
                    ItemName = item.sItemName,
                    UnitPrice = item.lUnitPrice,
                    Discount = item.iDiscount,
                    OriginalPrice = item.lOriginalPrice,
                    ItemAttr = item.sItemAttr,
                    IndexPos = list.Count + 1,
                    // Pay type 2 is priced in hundredths.
                    ItemPrice = item.iPayType == 2 ? item.lUnitPrice / 100d : item.lUnitPrice,
                };
                string sMd5 = ImageHelper.GetUrlMd5(item.sItemImage, (int)ImageHelper.Ui.PointMall_ItemWidthHeight, 0);
                ImageHelper.GetFileCacheImageOrDownLoad(sMd5, item.sItemImage,
                    (int)ImageHelper.Ui.PointMall_ItemWidthHeight, 0, (key, image) =>
                    {
                        if (key == sMd5)
                        {
                            data.ItemIcon = image;
                        }
                    });
                list.Add(data);
                WelfareReport.ExposureExchangeCardReport(2, AnchorPid, CategoryId, data);
            }
            PointExchangeItems = list;
        }

        /// <summary>
        /// 展示积分详情
        /// </summary>
        public void ShowIntegralDetails()
        {
            try
            {
                MsgService.PostMsg(new OpenRenraVelWeb()
                {
                    ownerWindow = IntPtr.Zero,
                    sUrl = FXService.Instance.bDevEnv ? WelfareConst.IntegralDetailsUrlDev : WelfareConst.IntegralDetailsUrl,
                    bUseToken = true,
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 展示积分兑换
        /// </summary>
        public void ShowIntegralExchange(UserPointExchangeInfo it, int scene)
        {
            try
            {
                string sUrl = FXService.Instance.bDevEnv ? WelfareConst.IntegralExchangeUrlDev : WelfareConst.IntegralExchangeUrl;
                var url = $"{sUrl}?source=pc_exe&lItemId={it.ItemId}&sItemAttr={HttpUtility.UrlEncode(it.ItemAttr)}&page=1&scene={scene}&indexpos={it.IndexPos}";

                // Only one exchange window is shown at a time.
                if (!string.IsNullOrEmpty(_lastWndUrl))
                {
                    MsgService.PostMsg(new CloseRenraVelWeb() { sUrl = _lastWndUrl });
                }
                MsgService.PostMsg(new OpenRenraVelWeb()
                {
                    ownerWindow = IntPtr.Zero,
                    sUrl = url,
                    bUseToken = true,
                    iWidth = 530,
                    iHeight = 530
                });
                _lastWndUrl = url;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion
    }
}
