/*
 * Keeps the weekly rank panel: a fixed pool of 50 ModelWeekItem rows plus the signed-in user's own
 * rank summary. ReqWeek pulls a panel response that fills both parts. Two pushed signals refresh
 * the list and the user summary between requests. Those signals and ReqWeek act only while
 * RankVM.VM.eRankKind is Rank_Week. The pid passed to ReqWeek is recorded so that notices for any
 * other pid are ignored. A 3-second window from the last applied list update throttles repeated
 * requests and list notices. Login changes force a fresh request for the current room pid.
 */
using ZENTERIX;
using Zenterix.MsgBus;
using Zenterix.RoomInteractive.Model;
using BelvaTra.Kit;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Dispatcher;
using Wup;

namespace Zenterix.RoomInteractive.Rank.Child
{
    public class WeekVM : ViewModelBase
    {
        /// <summary>
        /// Eagerly created singleton; its constructor registers the network signals and the login
        /// handler.
        /// </summary>
        private static WeekVM _vm = new WeekVM();
        public static WeekVM VM
        {
            get { return WeekVM._vm; }
        }

        internal WeekVM()
        {
            Init();
        }

        public RankVM rankVM
        {
            get { return RankVM.VM; }
        }

        /// <summary>
        /// Number of entries reported by the last response; UpdateWeekRank uses it to decide which
        /// trailing slots to clear.
        /// </summary>
        private int _iWeekCount;
        /// <summary>
        /// 总数
        /// </summary>
        public int iWeekCount
        {
            get { return _iWeekCount; }
            set
            {
                this._iWeekCount = value;
                RaisePropertyChanged("iWeekCount");
            }
        }

        private ObservableCollection<ModelWeekItem> _vWeekItems;
        /// <summary>
        /// 实时结果列表
        /// </summary>
        public ObservableCollection<ModelWeekItem> vWeekItems
        {
            get { return _vWeekItems; }
            set
            {
                this._vWeekItems = value;
                RaisePropertyChanged("vWeekItems");
            }
        }

       

        private bool _bUserLogined;
        /// <summary>
        /// 用户是否登录
        /// </summary>
        public bool bUserLogined
        {
            get { return _bUserLogined; }
            set { Set(() => bUserLogined, ref _bUserLogined, value); }
        }

        /// <summary>
        /// The user's own position, kept at 0 when the rank is above 50 or has been cleared.
        /// </summary>
        private int _iWeekUserIndex;

        /// <summary>
        /// 用户本周本主播名次
        /// </summary>
        public int iWeekUserIndex
        {
            get { return _iWeekUserIndex; }
            set { Set(() => iWeekUserIndex, ref _iWeekUserIndex, value); }
        }
        private string _sWeekUserIcon="";
        /// <summary>
        /// 用户本周头像
        /// </summary>
        public string sWeekUserIcon
        {
            get { return _sWeekUserIcon; }
            set { Set(() => sWeekUserIcon, ref _sWeekUserIcon, value); }
        }
        private string _sWeekUserName="";
        /// <summary>
        /// 用户本周名称
        /// </summary>
        public string sWeekUserName
        {
            get { return _sWeekUserName;}
            set { Set(()=>sWeekUserName,ref _sWeekUserName,value); }
        }
        private long _lWeekUserScore;
        /// <summary>
        /// 用户本周在主播内得分总和
        /// </summary>
        public long lWeekUserScore
        {
            get { return _lWeekUserScore;}
            set { Set(()=>lWeekUserScore,ref _lWeekUserScore,value); }
        }

        private string _sWeekRankDesc="";
        /// <summary>
        /// 文字说明
        /// </summary>
        public string sWeekRankDesc
        {
            get { return _sWeekRankDesc;}
            set { Set(()=>sWeekRankDesc,ref _sWeekRankDesc,value); }
        }
        
        private void Init()
        {
            try
            {

                // Slots are numbered 1 to 50 through iIndex and reused for every update; iHasItem
                // marks which ones hold data.
                var baselist = new List<ModelWeekItem>();
                for (var i = 0; i < 50; i++)
                    baselist.Add(new ModelWeekItem() {iIndex = i + 1});
                vWeekItems = new ObservableCollection<ModelWeekItem>(baselist);

                Task.Factory.StartNew(() =>
                {
                    // Both signals use IsWeekNoticeOK, so they are handled only while the week tab
                    // is the active rank kind.
                    NetImpl.RegisterSignal((ushort) EUserSignalType.WEEK_RANK_LIST_NOTICE, OnWeekRankNotice,
                        IsWeekNoticeOK);
                    NetImpl.RegisterSignal((ushort) EUserSignalType.WEEKUCUR_RANK_INFO_NOTICE,
                        OnWeekRankUserScoreChangeNotice,
                        IsWeekNoticeOK);
                },
                    CancellationToken.None, TaskCreationOptions.None, BelvaTra.Dispatcher.SchedulerHelper.Current);

                LoginService.Instance.LoginStateChanged += OnLoginStateChange;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Updates the login flag, then forces a request that bypasses the 3-second throttle.
        /// Nothing is requested when RankVM.lRankPid is 0.
        /// </summary>
        private void OnLoginStateChange(LoginContext param)
        {
            try
            {
                if (param == null)
                {
                    return;
                }
                bUserLogined = CenterInfo.Instance.UserInfo.bLogined;
                if(RankVM.lRankPid == 0)
                {
                    return;
                }
                ReqWeek(RankVM.lRankPid,true);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Also zeroes lLastReqPid, so notices are ignored until ReqWeek records a pid again, and
        /// the next request is not throttled.
        /// </summary>
        public void unInit()
        {
            try
            {
                this.ClearWeekTipsInfo();
                this.iWeekCount = 0;

                this.lLastReqTime = 0;
                this.lLastReqPid = 0;
                foreach (var var in this.vWeekItems)
                {
                    var.lUid = 0;
                    var.iHasItem = 0;
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Copies one list response into the 50 slots. A null response or an inactive week tab
        /// changes nothing. An empty list marks every slot empty, and the update time is still
        /// recorded.
        /// </summary>
        internal void UpdateWeekRank(WeekRankListRsp rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                if (RankVM.VM.eRankKind != RankKind.Rank_Week)
                {
                    return;
                }
                HashSet<int> positionSet = null;
                this.iWeekCount = rsp.iCount;
                lLastReqTime = DateTime.Now.Ticks;

                if (rsp.vWeekRankItem == null || rsp.iCount == 0)
                {
                    //清空
                    foreach (var var in this.vWeekItems)
                    {
                        var.iHasItem = 0;
                    }
                    return;
                }

                // showScoreMode 0 hides every score, 1 shows every score, and 2 shows scores only
                // around the signed-in user. Other values leave each row's visibility as it was.
                var showScoreMode = 0;
                if (rsp.mParam != null)
                {
                    if (rsp.mParam.ContainsKey("showScoreMode"))
                    {
                        showScoreMode = int.Parse(rsp.mParam["showScoreMode"]);
                    }
                    if (showScoreMode == 2 && CenterInfo.Instance.UserInfo.bLogined)
                    {
                        for (int i = 0; i < 50 && i < rsp.vWeekRankItem.Count; i++)
                        {
                            // Mode 2 needs the user among the first 50 entries; if absent,
                            // positionSet stays null and every score is hidden.
                            if (rsp.vWeekRankItem[i].lUid == CenterInfo.Instance.UserId().lUid)
                            {
                                positionSet = new HashSet<int>();
                                var upCount = 0;
                                var downCount = 0;
                                if (rsp.mParam != null)
                                {
                                    if (rsp.mParam.ContainsKey("showUpCount"))
                                    {
                                        upCount = int.Parse(rsp.mParam["showUpCount"]);
                                    }
                                    if (rsp.mParam.ContainsKey("showDownCount"))
                                    {
                                        downCount = int.Parse(rsp.mParam["showDownCount"]);
                                    }
                                    if (rsp.mParam.ContainsKey("isShowRequesterScore"))
                                    {
                                        if (int.Parse(rsp.mParam["isShowRequesterScore"]) == 1)
                                        {
                                            positionSet.Add(i);
                                        }
                                    }
                                }

                                // Example: user at index 5 with showUpCount 2, showDownCount 1 and
                                // isShowRequesterScore 1 gives the set {3, 4, 5, 6}. Indices below
                                // 0 or past the list may enter the set but are never looked up.
                                for (int iUp = i - 1; iUp >= i - upCount; iUp--)
                                {
                                    positionSet.Add(iUp);
                                }
                                for (int iDown = i + 1; iDown <= i + downCount; iDown++)
                                {
                                    positionSet.Add(iDown);
                                }
                                break;
                            }
                        }
                    }
                }
                // Clears slots at and after the reported count, e.g. iCount 20 clears slots 20–49.
                for (var i = 49; i >= this.iWeekCount; i--)
                {
                    this.vWeekItems[i].iHasItem = 0;
                }
                for (int i = 0; i < 50 && i < rsp.vWeekRankItem.Count; i++)
                {
                    if (showScoreMode == 0)
                    {
                        vWeekItems[i].bRankVisibility = false;
                    }
                    else if (showScoreMode == 1)
                    {
                        vWeekItems[i].bRankVisibility = true;

                    }
                    else if (showScoreMode == 2)
                    {
                        if (positionSet != null && positionSet.Contains(i))
                        {
                            vWeekItems[i].bRankVisibility = true;
                        }
                        else
                        {
                            vWeekItems[i].bRankVisibility = false;
                        }
                    }

                    this.vWeekItems[i].lUid = rsp.vWeekRankItem[i].lUid;
                    this.vWeekItems[i].sNickName = rsp.vWeekRankItem[i].sNickName;
                    this.vWeekItems[i].iUserLevel = rsp.vWeekRankItem[i].iUserLevel;
                    this.vWeekItems[i].iNobleLevel = rsp.vWeekRankItem[i].tNobleLevel == null ? 0 : rsp.vWeekRankItem[i].tNobleLevel.iNobleLevel;
                    this.vWeekItems[i].lScore = rsp.vWeekRankItem[i].lScore;
                    this.vWeekItems[i].tNobleLevel = rsp.vWeekRankItem[i].tNobleLevel;
                    this.vWeekItems[i].sLogo = rsp.vWeekRankItem[i].sLogo;
                    this.vWeekItems[i].iHasItem = 1;
                    // Reset per row, so a row without a matching decoration drops any pattern left
                    // from its previous occupant.
                    var sPatternUrl = "";
                    if(rsp.vWeekRankItem[i].vDecoration != null && rsp.vWeekRankItem[i].vDecoration.Count > 0)
                    {
                        foreach (var weekRankItemDecoration in rsp.vWeekRankItem[i].vDecoration)
                        {
                            // Only decorations whose iAppId is 3 are decoded as a pattern. If
                            // several match, the last one wins.
                            if(weekRankItemDecoration.iAppId == 3)
                            {
                                var pattern = WupHelper.ByteToResp<WeekRankBottomPattern>(weekRankItemDecoration.vData.ToArray());
                                var sPatternPngUrl = pattern.sPatternUrl;
                                var pointIndex = sPatternPngUrl.LastIndexOf(".");
                                var fileName = sPatternPngUrl.Substring(0, pointIndex);
                                var fileSuffix = sPatternPngUrl.Substring(pointIndex);
                                // Inserts "_13" before the last dot, e.g. "p/a.png" becomes
                                // "p/a_13.png".
                                sPatternUrl = fileName + "_13" + fileSuffix;
                            }
                        }
                    }
                    this.vWeekItems[i].sPatternUrl = sPatternUrl;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// lLastReqTime is set when a list update is applied; lLastReqPid is set when a request is
        /// sent.
        /// </summary>
        private long lLastReqTime = 0;
        private long lLastReqPid = 0;
        /// <summary>
        /// Requests the panel for pid. A same-pid request within 3 seconds of the last applied
        /// update is skipped unless forceReq is true; a different pid is always sent.
        /// </summary>
        internal void ReqWeek( long pid, bool forceReq = false)
        {
            try
            {
                bUserLogined = CenterInfo.Instance.UserInfo.bLogined;
                if (RankVM.VM.eRankKind != RankKind.Rank_Week)
                {
                    return;
                }
                if (lLastReqPid == pid && DateTime.Now.Ticks - lLastReqTime < TimeSpan.FromSeconds(3).Ticks && !forceReq)
                {

                    //刷新时间间隔小于3秒
                    return;
                }
                // The pid is recorded before the reply arrives, so notices for this pid are
                // accepted right away.
                lLastReqPid = pid;

                var UserId = CenterInfo.Instance.UserId();
                var req = new GetWeekRankPanelReq();
                req.tUserId = UserId;
                req.lPid = pid;

                var req1 = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getWeekRankPanel")
                };
                req1.ActOnCall += (pack, id, ret, tempObj) =>
                {
                    try
                    {
                        // The tab is checked again because it may have changed while the request
                        // was in flight.
                        if (RankVM.VM.eRankKind == RankKind.Rank_Week)
                        {
                            var resp = WupHelper.PacketToResp<GetWeekRankPanelRsp>(pack);
                            if (resp == null)
                            {
                                return;
                            }
                            UpdateWeekRank(resp.tRankInfo);
                            // The user summary is applied only when at least one of uid, pid or
                            // description differs from its default; otherwise the previous summary
                            // is kept.
                            if(resp.tUserInfo.lUid != 0 || resp.tUserInfo.lPid != 0 || resp.tUserInfo.sRankDesc != "")
                            {
                                UpdateUserScoreInfo(resp.tUserInfo);
                            }
                            
                        }
                    }
                    catch
                    {

                    }
                };

                NetImpl.Req(req1);

            }
            catch
            {

            }
        }

        

        private bool IsWeekNoticeOK()
        {
            if (RankVM.VM.eRankKind != RankKind.Rank_Week)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// List notices are dropped within 3 seconds of the last applied update and whenever their
        /// pid differs from the last requested one.
        /// </summary>
        private void OnWeekRankNotice(List<byte> bytes)
        {
            try
            {
                if (DateTime.Now.Ticks - lLastReqTime < TimeSpan.FromSeconds(3).Ticks)
                {
                    return;
                }
                var rsp = WupHelper.ByteToResp<WeekRankListRsp>(bytes.ToArray());
                if (rsp == null)
                {
                    return;
                }
                if (lLastReqPid != rsp.lPid)
                {
                    return;
                }
                UpdateWeekRank(rsp);

            }
            catch
            {

            }
        }

        /// <summary>
        /// Score-change notices have no time throttle; only the pid must match.
        /// </summary>
        private void OnWeekRankUserScoreChangeNotice(List<byte> bytes)
        {
            try
            {
                var rsp = WupHelper.ByteToResp<UserWeekRankScoreInfo>(bytes.ToArray());
                if (rsp == null || lLastReqPid != rsp.lPid)
                {
                    return;
                }
                UpdateUserScoreInfo(rsp);
            }
            catch
            {
            }
        }

        public void UpdateUserScoreInfo(UserWeekRankScoreInfo tUserScoreInfo)
        {
            // Ranks above 50 fall outside the visible list and are shown as 0, e.g. 73 becomes 0
            // and 12 stays 12.
            iWeekUserIndex = tUserScoreInfo.tRankInfo.iRank > 50 ? 0 : tUserScoreInfo.tRankInfo.iRank;
            sWeekUserIcon = tUserScoreInfo.tRankInfo.sLogo;
            sWeekUserName = tUserScoreInfo.tRankInfo.sNickName;
            lWeekUserScore = tUserScoreInfo.tRankInfo.lScore;
            sWeekRankDesc = tUserScoreInfo.sRankDesc;
        }

        public void ClearWeekTipsInfo()
        {
            iWeekUserIndex = 0;
            sWeekUserIcon = "";
            sWeekUserName = "";
            lWeekUserScore = 0;
            sWeekRankDesc = "";
        }
    }
}
