extern alias advertise;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Wup;
using ZENTERIX;
using Zenterix.Person.LocalProtocal;
using Zenterix.Person.LocalProtocal.OldHistory;
using Zenterix.Person.Model;
using Zenterix.Person.Module.LevelTitle.Model;
using HistoryPageTabType = DaldeVio.Module.History.Model.HistoryPageTabType;

using CommonOpenH5Url = advertise::VelreNex.WelriVo.CommonOpenH5Url;
namespace Zenterix.Person.ViewModel
{
    /// <summary>
    /// What the personal tab, its pop-ups and the level entry read from the view model.
    /// </summary>
    internal partial class PersonVM
    {
        #region 个人页标签
        private bool _bSubscribeExpand = true;
        public bool bSubscribeExpand
        {
            get { return _bSubscribeExpand; }
            set { this.Set<bool>(nameof(bSubscribeExpand), ref _bSubscribeExpand, value); }
        }

        private bool _bHistoryExpand = false;
        public bool bHistoryExpand
        {
            get { return _bHistoryExpand; }
            set { this.Set<bool>(nameof(bHistoryExpand), ref _bHistoryExpand, value); }
        }

        public bool bSubScribeViewIsVisible { get; set; }
        public bool bSubscribePageIsVisible { get; set; }
        public bool bShowHistory { get; set; }
        public double CardWidth { get; set; } = 1;

        public Action UpdateTabLayout { get; set; }
        public Action HidePopup { get; set; }
        public Action HideUserLevelPopup { get; set; }
        public Action ActHideSubscribePopup { get; set; }
        public Action<bool> SubscribeActGrayFilter { get; set; }

        /// <summary>
        /// The subscribe list's refresh timer, under the name the personal tab uses.
        /// </summary>
        public System.Timers.Timer _subscribeFreshTime
        {
            get
            {
                if (_freshSubscribeTimer == null)
                {
                    InitFreshSubscribeTimer();
                }
                return _freshSubscribeTimer;
            }
        }

        public ObservableCollection<SubscribeItem> LiveSubscribe
        {
            get { return SubscribeItems; }
        }

        private ObservableCollection<RecentWatchItem> _vRecentWatchItems = new ObservableCollection<RecentWatchItem>();
        public ObservableCollection<RecentWatchItem> vRecentWatchItems
        {
            get { return _vRecentWatchItems; }
            set { this.Set<ObservableCollection<RecentWatchItem>>(nameof(vRecentWatchItems), ref _vRecentWatchItems, value); }
        }

        /// <summary>
        /// The watch history of the cards, one row an item, for the history pop-up.
        /// </summary>
        public ObservableCollection<NewHistoryItem> vHistoryItems
        {
            get
            {
                return new ObservableCollection<NewHistoryItem>(vHistoryItemCards.Where(card => card?.vHistoryItems != null).SelectMany(card => card.vHistoryItems));
            }
        }

        /// <summary>
        /// 1: the history tab was opened, 2: the mouse is over the history entry. Both show the watch history.
        /// </summary>
        public void ExpandHistory(int iFrom)
        {
            try
            {
                HistoryPageTab = HistoryPageTabType.Watch;
                EnterHistoryCards();
                RaisePropertyChanged(nameof(vHistoryItems));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 清空观看历史：登录用户删服务端记录，游客删本地记录。
        /// </summary>
        public void ClearHistoryList()
        {
            try
            {
                List<long> pids = vHistoryItems.Select(item => item.lPid).Distinct().ToList();
                if (pids.Count == 0)
                {
                    return;
                }
                if (bIsLogin)
                {
                    RemoveUserViewLiveHistoryBatch(pids);
                }
                else
                {
                    RemoveLocalWatchHistory(pids);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void DelSubscribe(long pid)
        {
            DelSubscribe(pid, "Person", false, 0);
        }

        DelegateCommand _viewAllSubsCmd;
        public DelegateCommand ViewAllSubsCmd
        {
            get
            {
                return _viewAllSubsCmd ?? (_viewAllSubsCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        ActHideSubscribePopup?.Invoke();
                        BelvaTra.MsgBus.MsgService.PostMsg(new VelreNex.SolvoVo.EnterSubscribe());
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }));
            }
        }
        #endregion

        #region 等级任务
        private bool _bShowQCode = false;
        public bool bShowQCode
        {
            get { return _bShowQCode; }
            set { this.Set<bool>(nameof(bShowQCode), ref _bShowQCode, value); }
        }

        private List<UserLevelTaskInfo> _vUserLevelTask = new List<UserLevelTaskInfo>();
        public List<UserLevelTaskInfo> vUserLevelTask
        {
            get { return _vUserLevelTask; }
            set { this.Set<List<UserLevelTaskInfo>>(nameof(vUserLevelTask), ref _vUserLevelTask, value); }
        }

        DelegateCommand _showLevelPageCmd;
        public DelegateCommand ShowLevelPageCmd
        {
            get
            {
                return _showLevelPageCmd ?? (_showLevelPageCmd = new DelegateCommand(obj =>
                {
                    HideUserLevelPopup?.Invoke();
                    OpenUserLevelWnd(obj as string);
                }));
            }
        }

        /// <summary>
        /// 请求等级任务列表。
        /// </summary>
        public void ReqUserLevelInfo()
        {
            try
            {
                if (!bIsLogin)
                {
                    return;
                }
                GetUserLevelTaskListReq req = new GetUserLevelTaskListReq();
                req.tId = FXService.Instance.UserId();
                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "getUserLevelTaskList"),
                };
                tafReq.OnCallRsp += (obj) =>
                {
                    try
                    {
                        if (obj == null || obj.rspPack == null)
                        {
                            LogHelper.LogError("getUserLevelTaskList error, obj is null or obj.rspPack is null.");
                            return;
                        }
                        var rsp = WupHelper.PacketToResp<GetUserLevelTaskListRsp>(obj.rspPack);
                        if (rsp?.vTaskInfo == null)
                        {
                            LogHelper.LogError("getUserLevelTaskList error, rsp is null.");
                            return;
                        }
                        vUserLevelTask = rsp.vTaskInfo;
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void UpdateUserLevelInfo()
        {
            ReqUserLevelInfo();
        }

        /// <summary>
        /// Task prizes and treasure boxes are received on the level page; the entry opens it.
        /// </summary>
        public void ReceiveUserLevelTaskPrize(UserTaskItemInfo item)
        {
            ShowLevelPageCmd.Execute("task_" + item.TaskId);
        }

        public void AwardLiveBox(TrBoxItem item)
        {
            ShowLevelPageCmd.Execute("box_" + item.TaskId);
        }

        /// <summary>
        /// 去完成：打开任务的跳转地址。
        /// </summary>
        public void ToCompleteTask(UserTaskItemInfo item)
        {
            try
            {
                HideUserLevelPopup?.Invoke();
                BelvaTra.MsgBus.MsgService.PostMsg(new CommonOpenH5Url()
                {
                    sUrl = item.JumpUrl,
                    sId = "usertask",
                    bGlobal = true,
                    bOpen = true,
                    bUseToken = true
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion
    }
}
