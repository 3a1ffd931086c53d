/*
 * Keeps a fixed list of 50 fan-ranking rows in sync with the server. The shared FansVM requests
 * the fan score panel for a room id. Its callback, and any other caller of UpdateFansRank, copies
 * the reply into the existing row objects instead of replacing the collection, so bound views
 * refresh in place. Requests and replies are ignored unless RankVM's current kind is the fans
 * ranking. A repeat request for the same id is throttled using the time the last reply was
 * applied. unInit clears that throttle and the rows' ids.
 */
using ZENTERIX;
using BelvaTra.UILibrary.Helper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http.Headers;
using System.Windows;
using Zenterix.MsgBus;
using BelvaTra.Net;
using Zenterix.RoomInteractive.Model;
using Wup;
using System.Net.Http;

namespace Zenterix.RoomInteractive.Rank.Child
{
    /// <summary>
    /// One row of the fans ranking; the view model creates 50 of these once and reuses them for
    /// every reply.
    /// </summary>
    public class ModelFansItem : RankListItemBase
    {
        /// <summary>
        /// 排名
        /// </summary>
        public int iIndex { get; set; }

        /// <summary>
        /// Zero marks a row with no user; the click handler in FansView ignores such rows. Setting
        /// this, like sLogo, raises no change notification.
        /// </summary>
        public long lUid { get; set; } = 0;

        private string _sNickName = "";
        /// <summary>
        /// This setter and the ones below raise PropertyChanged on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        public string sNickName
        {
            get => _sNickName;
            set
            {
                _sNickName = value;
                RaisePropertyChanged("sNickName");
            }
        }

        private int _iNobleLevel = 0;
        public int iNobleLevel
        {
            get => _iNobleLevel;
            set
            {
                _iNobleLevel = value;
                RaisePropertyChanged("iNobleLevel");
            }
        }

        private int _iBadgeLevel = 0;
        public int iBadgeLevel
        {
            get => _iBadgeLevel;
            set
            {
                _iBadgeLevel = value;
                RaisePropertyChanged("iBadgeLevel");
            }
        }

        private int _iUserLevel = 0;
        public int iUserLevel
        {
            get => _iUserLevel;
            set
            {
                _iUserLevel = value;
                RaisePropertyChanged("iUserLevel");
            }
        }

        private long _lFansScore = 0;
        public long lFansScore
        {
            get => _lFansScore;
            set
            {
                _lFansScore = value;
                RaisePropertyChanged("lFansScore");
            }
        }

        private string _sBadgeName = "";
        public string sBadgeName
        {
            get => _sBadgeName;
            set
            {
                _sBadgeName = value;
                RaisePropertyChanged("sBadgeName");
            }
        }

        private NobleLevelInfo _tNobleLevel = null;
        public NobleLevelInfo tNobleLevel
        {
            get => _tNobleLevel;
            set
            {
                _tNobleLevel = value;
                RaisePropertyChanged("tNobleLevel");
            }
        }

        /// <summary>
        /// Set per row in UpdateFansRank but not cleared by unInit, so a hidden row keeps its last
        /// logo.
        /// </summary>
        public string sLogo { get; set; }
    }

    public class FansVM : ViewModelBase
    {
        /// <summary>
        /// Created when the type is first used; FansVM.VM always returns this one instance.
        /// </summary>
        private static FansVM _vm = new FansVM();

        public static FansVM VM
        {
            get
            {
                return _vm;
            }
        }


        public RankVM rankVM
        {
            get => RankVM.VM;
        }

        /// <summary>
        /// Filled from the reply's lPid, not from the pid that was requested.
        /// </summary>
        private long _lFansBadgeId;
        /// <summary>
        /// 粉丝徽章id，与徽章组选择关联
        /// </summary>
        public long lFansBadgeId
        {
            get
            {
                return _lFansBadgeId;
            }
            set
            {
                _lFansBadgeId = value;
                this.RaisePropertyChanged("lFansBadgeId");
            }
        }

        /// <summary>
        /// 2 when the reply has no badge name, 1 when it has a badge name and rows, 0 when it has a
        /// badge name but no rows; unInit resets it to 0.
        /// </summary>
        private int _iFansMode;
        public int iFansMode
        {
            get
            {
                return _iFansMode;
            }
            set
            {
                _iFansMode = value;
                this.RaisePropertyChanged("iFansMode");
            }
        }

        private string _sInfoBarText = "";
        /// <summary>
        /// 信息栏的文字
        /// </summary>
        public string sInfoBarText
        {
            get { return _sInfoBarText; }
            set { _sInfoBarText = value; this.RaisePropertyChanged("sInfoBarText"); }
        }
        private long _lTotalFansCount;
        /// <summary>
        /// 主播总的粉丝数
        /// </summary>
        public long lTotalFansCount
        {
            get { return _lTotalFansCount; }
            set { _lTotalFansCount = value; this.RaisePropertyChanged("lTotalFansCount"); }
        }

        private bool _bIsFans;
        /// <summary>
        /// 用户自己是否是该主播的粉丝
        /// </summary>
        public bool bIsFans
        {
            set { _bIsFans = value; this.RaisePropertyChanged("bIsFans"); }
            get { return _bIsFans; }
        }
        private int _iFansRank;
        /// <summary>
        /// 用户排名
        /// </summary>
        public int iFansRank
        {
            set { _iFansRank = value; this.RaisePropertyChanged("iFansRank"); }
            get { return _iFansRank; }
        }

        /// <summary>
        /// Always holds exactly the 50 rows built in Init; UpdateFansRank indexes 0 to 49 directly,
        /// so shrinking it would break those updates.
        /// </summary>
        ObservableCollection<ModelFansItem> _vFansItems;
        public ObservableCollection<ModelFansItem> vFansItems
        {
            get { return _vFansItems; }
            set { _vFansItems = value; this.RaisePropertyChanged("vFansItems"); }
        }


        //初始化ViewModel
        internal FansVM()
        {
            Init();
        }
        /// <summary>
        /// Row i gets rank i + 1, so the ranks run from 1 to 50 before any data arrives; errors are
        /// swallowed.
        /// </summary>
        private void Init()
        {
            try
            {
                // 请求前，先设定显示50条数据
                List<ModelFansItem> vItems = new List<ModelFansItem>();
                for (int i = 0; i < 50; i++)
                {
                    vItems.Add(new ModelFansItem() { iIndex = i + 1 });
                }

                vFansItems = new ObservableCollection<ModelFansItem>(vItems);
            }
            catch { }
        }

        /// <summary>
        /// Clearing lLastReqPid and lLastReqTime lets the next ReqFans go out at once, even for the
        /// same id; only lUid and iBadgeLevel are cleared on the rows.
        /// </summary>
        public void unInit()
        {
            try
            {
                iFansMode = 0;
                lLastReqPid = 0;
                lLastReqTime = 0;
                foreach (var item in vFansItems)
                {
                    item.lUid = 0;
                    item.iBadgeLevel = 0;
                }
            }
            catch { }
        }

        /// <summary>
        /// Ticks of the moment the last reply was applied in UpdateFansRank, not of the moment a
        /// request was sent.
        /// </summary>
        long lLastReqTime;

        long lLastReqPid = 0;

        internal void ReqFans(long pid)
        {
            try
            {
                if (RankVM.VM.eRankKind != RankKind.Rank_Fans)
                {
                    return;
                }
                // The throttle only applies when the id repeats. For example, with a reply applied
                // at t and a call for the same pid at t + 2s, the call is skipped; at t + 3s it
                // goes out. A different pid always goes out.
                if (lLastReqPid == pid)
                {
                    if(DateTime.Now.Ticks - lLastReqTime < TimeSpan.FromSeconds(3).Ticks)
                    {
                        return;
                    }
                }

                // Recorded before the reply arrives, so a second call for the same pid is still
                // throttled against the previous reply time.
                lLastReqPid = pid;
                FansScoreRankPanelReq rq = new FansScoreRankPanelReq();
                rq.tUserId = CenterInfo.Instance.UserId(false);
                rq.lPid = pid;

                TafReq Req = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(rq, "liveui", "getFansScoreRankPanel"),
                    ActOnCall = (pack, id, ret, tempobj) =>
                    {
                        try
                        {
                            // The ranking kind is checked again because it may have changed while
                            // the request was in flight.
                            if (RankVM.VM.eRankKind != RankKind.Rank_Fans)
                            {
                                return;
                            }
                            var rsp = WupHelper.PacketToResp<FansScoreRankPanelRsp>(pack);
                            if (rsp == null)
                            {
                                return;
                            }
                            lFansBadgeId = rsp.lPid;
                            UpdateFansRank(rsp);
                        }
                        catch { }
                    },
                };

                NetImpl.Req(Req);
            }
            catch { }
        }

        /// <summary>
        /// Callers may pass a reply directly; nothing here checks that it matches lLastReqPid.
        /// </summary>
        internal void UpdateFansRank(FansScoreRankPanelRsp rsp)
        {
            if(RankVM.VM.eRankKind != RankKind.Rank_Fans)
            {
                return;
            }
            if (rsp == null)
            {
                return;
            }
            lTotalFansCount = rsp.lTotalFansNum;

            // Taking the time here makes the three-second throttle in ReqFans run from the last
            // applied reply.
            lLastReqTime = DateTime.Now.Ticks;

            if (rsp.sBadgeName == null || rsp.sBadgeName == "")
            {
                iFansMode = 2;
            }
            else
            {
                iFansMode = (rsp.vItem.Count == 0) ? 0 : 1;
            }

            if (rsp.vItem == null || rsp.vItem.Count == 0)
            {
                foreach(var model in vFansItems)
                {
                    model.iHasItem = 0;
                }
            }
            else
            {
                // Hides the rows past the reply's count. For example, a 12-item reply hides
                // indexes 49 down to 12 and fills indexes 0 to 11; a reply with 50 or more items
                // hides nothing.
                for (int index = 49; index >= rsp.vItem.Count; index--)
                {
                    vFansItems[index].iHasItem = 0;
                }

                // Items past the 50th are dropped; each filled row also gets the panel-wide badge
                // name.
                for (int i = 0; i < 50 && i < rsp.vItem.Count; i++)
                {
                    vFansItems[i].lUid = rsp.vItem[i].lUid;
                    vFansItems[i].sNickName = rsp.vItem[i].sNickName;
                    vFansItems[i].iUserLevel = rsp.vItem[i].iUserLevel;
                    // A missing noble record shows as level 0.
                    vFansItems[i].iNobleLevel = rsp.vItem[i].tNobleLevel == null ? 0 : rsp.vItem[i].tNobleLevel.iNobleLevel;
                    vFansItems[i].iBadgeLevel = rsp.vItem[i].iBadgeLevel;
                    vFansItems[i].lFansScore = rsp.vItem[i].iScore;
                    vFansItems[i].sBadgeName = rsp.sBadgeName;
                    vFansItems[i].tNobleLevel = rsp.vItem[i].tNobleLevel;
                    vFansItems[i].sLogo = rsp.vItem[i].sLogo;
                    vFansItems[i].iHasItem = 1;
                }
            }
            // Any non-zero iFansFlag counts as being a fan.
            bIsFans = rsp.tUserInfo.iFansFlag != 0;
        }

        /// <summary>
        /// Returns true only while the fans ranking is the selected kind.
        /// </summary>
        bool IsFansNoticeOK()
        {
            if(RankVM.VM.eRankKind != RankKind.Rank_Fans)
            {
                return false;
            }
            return true;
        }
    }
}
