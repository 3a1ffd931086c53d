/*
 * Singleton view model that drives a room's rank panel: it chooses which ranking list is shown,
 * sets the footer hint text, icon and visibility, sets the panel height, and keeps a VIP count
 * label. Room-type messages from the CommImpl bus set jiaoyouRoomType, which picks the rank kind
 * and mode and calls DoReq to ask the per-list singleton view models for data. Server pushes enter
 * DoPush and are routed by packet type to those view models; VIP pushes are throttled and counted
 * here first. The eRankKind setter, the bViewExpand setter and updateBottonContext call one
 * another, so setting either property recomputes footer text, panel height and footer visibility.
 * clear and unInit reset this object and every list view model.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using Zenterix.MessageBus;
using System.Net.Sockets;
using System.ComponentModel;
using Wup;
using Zenterix.MessageBus.CmdLog;
using Zenterix.RoomRankView.ViewModel.JiaoYou;
using Zenterix.MessageBus.CMD.CmdJiaoYou;

namespace Zenterix.RoomRankView.ViewModel
{
    /// <summary>
    /// Row item for a VIP list. Properties backed by fields raise change notification through Set,
    /// while lUid and sLogo are plain auto-properties, so bound views are not told when those two
    /// change.
    /// </summary>
    class ModelVipItem : ViewModelBase{
        private int _iNobleLevel = 0; 
		public long lUid { set; get; }
		public string sNickName { set{Set(() => sNickName, ref _sNickName,value);} get{return _sNickName;} }

		private string _sNickName = "";
		public int iNobleLevel { set{Set(() => iNobleLevel, ref _iNobleLevel,value);} get{return _iNobleLevel;} }
		
		private int _iGuildVip = 0; 
		public int iGuildVip { set{Set(() => iGuildVip, ref _iGuildVip,value);} get{return _iGuildVip;} }
		
		private string _sGuildUrl = "";
		public string sGuildUrl { set{Set(() => sGuildUrl, ref _sGuildUrl,value);} get{return _sGuildUrl;} }
		
		private int _iGuardLevel = 0; 
		public int iGuardLevel { set{Set(() => iGuardLevel, ref _iGuardLevel,value);} get{return _iGuardLevel;} }
		
		private int _iBadgeLevel = 0; 
		public int iBadgeLevel { set{Set(() => iBadgeLevel, ref _iBadgeLevel,value);} get{return _iBadgeLevel;} }
		
		private long _lBadgeId = 0; 
		public long lBadgeId { set{Set(() => lBadgeId, ref _lBadgeId,value);} get{return _lBadgeId;} }
		
		private int _iUserLevel = 0; 
		public int iUserLevel { set{Set(() => iUserLevel, ref _iUserLevel,value);} get{return _iUserLevel;} }
		
		private int _iVFlag = 0; 
		public int iVFlag { set{Set(() => iVFlag, ref _iVFlag,value);} get{return _iVFlag;} }
		
		private int _iSFFlag = 0; 
		public int iSFFlag { set{Set(() => iSFFlag, ref _iSFFlag,value);} get{return _iSFFlag;} }
		
		private int _iHasItem = 0; 
		public int iHasItem { set{Set(() => iHasItem, ref _iHasItem,value);} get{return _iHasItem;} }
		
		private ZENTERIX.NobleInfo _tNobleInfo;
		public ZENTERIX.NobleInfo tNobleInfo { set{Set(() => tNobleInfo, ref _tNobleInfo,value);} get{return _tNobleInfo;} }
		
		public string sLogo { get; set; }
		
    }
    
    /// <summary>
    /// Row item for a weekly list with the same split: iIndex, lUid and sLogo don't notify, the
    /// other properties notify through Set.
    /// </summary>
    class ModelWeekItem : ViewModelBase{
		public int iIndex { get; set; }
		public long lUid { set; get; }
		public string sNickName {set{Set(() => sNickName, ref _sNickName,value);} get{return _sNickName;} }

		private string _sNickName = "";

		private int _iNobleLevel = 0; 
		public int iNobleLevel { set{Set(() => iNobleLevel, ref _iNobleLevel,value);} get{return _iNobleLevel;} }
		
		private int _iUserLevel = 0; 
		public int iUserLevel { set{Set(() => iUserLevel, ref _iUserLevel,value);} get{return _iUserLevel;} }
		
		private long _lScore = 0; 
		public long lScore { set{Set(() => lScore, ref _lScore,value);} get{return _lScore;} }
		
		private int _iHasItem = 0; 
		public int iHasItem { set{Set(() => iHasItem, ref _iHasItem,value);} get{return _iHasItem;} }
		
		private ZENTERIX.NobleLevelInfo _tNobleLevel;
		public ZENTERIX.NobleLevelInfo tNobleLevel { set{Set(() => tNobleLevel, ref _tNobleLevel,value);} get{return _tNobleLevel;} }
		
		public string sLogo { get; set; }
		
    }

    internal class RankVM : ViewModelBase
    {
        /// <summary>
        /// Created once when the type is first used; with the private constructor this is the only
        /// instance, so the message-bus registration in the constructor runs once.
        /// </summary>
        private static RankVM _instance = new RankVM();

        internal static RankVM Instance()
        {
            return _instance;
        }

        #region Property

        /// <summary>
        /// The setter fills the footer strings for the incoming kind before storing it, then runs
        /// the expand setter and updateBottonContext. Rank_Hour and Rank_None reach the default
        /// case and get a blank footer.
        /// </summary>
        public RankKind eRankKind
        {
            get { return _eRankKind; }
            set
            {
                switch (value)
                { 
                    case RankKind.Rank_Beat:
                    case RankKind.Rank_Stifled:
                        {
                            sBottonText = "按最近7天累计的心动值排行";
                            sBottonText2 = "";
                            sBottonIco = "";
                            break;
                        }
                    case RankKind.Rank_Vip:
                        {
                            sBottonText = "升级贵族或守护可提升排名";
                            // Reads this class's iVipCount, taken from the last accepted VIP push.
                            // Only counts over 100 add the prefix, e.g. 130 puts 30 into the
                            // formatted prefix in front of the base text.
                            if (iVipCount > 100)
                                sBottonText = string.Format("余下{0}位贵宾未被展示，", iVipCount - 100) + sBottonText;
                            sBottonText2 = "";
                            sBottonIco = "";
                            break;
                        }
                    case RankKind.Rank_Week:
                        {
                            sBottonText = "送主播礼物，上贡献榜";
                            sBottonText2 = "";
                            sBottonIco = "";
                            break;
                        }
                    case RankKind.Rank_Fans:
                        {
                            sBottonText2 = "";
                            sBottonIco = "";
                            sBottonText = "按最近7天粉丝亲密度上升排行";
                            break;
                        }
                    case RankKind.Rank_Play_Together_Hour:
                    case RankKind.Rank_Play_Together_Week:
                    case RankKind.Rank_Play_Together_Contribution:
                        {
                            // For the three play-together kinds the footer has three parts: the
                            // text "1", an icon loaded by pack URI from this assembly's resources,
                            // and a second text line.
                            sBottonText = "1";
                            sBottonIco = "pack://application:,,,/Zenterix.RoomRankView;Component/Resources/PlayTogether/ico.png";
                            sBottonText2 = " =0.1虎牙币陪玩订单流水=100金豆礼物价值";
                            break;
                        }
                    default:
                        {
                            sBottonText = "";
                            sBottonText2 = "";
                            sBottonIco = "";
                            break;
                        }
                }

                // Stored after the strings are set and before updateBottonContext, because that
                // method switches on eRankKind and would otherwise read the previous kind.
                Set("eRankKind", ref _eRankKind, value);
                // Self-assignment runs the bViewExpand setter body again. Set raises no
                // notification for the unchanged value, but the height is rewritten and, when
                // expanded, footer visibility is recomputed.
                bViewExpand = bViewExpand;
                updateBottonContext();
            }
        }


        /// <summary> 更新排行榜底部文字是否显示 </summary>
        public void updateBottonContext()
        {
            // Visibility depends on item counts held by each list's singleton view model, so this
            // must run again after those counts change. Kinds without a case here, Rank_Hour and
            // Rank_None, hide the footer.
            switch (eRankKind)
            {
                case RankKind.Rank_Beat:
                    // 只有 Item数量大于0 才会显示底部Text
                    bBottomTextVisible = HeartBeatRankVm.Instance().iHeartBeatItemCount >0;
                    break;
                case RankKind.Rank_Stifled:
                // 只有 Item数量大于0 才会显示底部Text
                    bBottomTextVisible = HeartPlugRankVm.Instance().iHeartPlugItemCount > 0;
                    break;
                case RankKind.Rank_Vip:
                    {
                        // 只有 Item数量大于0 才会显示底部Text
                        bBottomTextVisible = VipVM.Instance().iVipCount > 0;
                        break;
                    }
                case RankKind.Rank_Week:
                    {
                        bBottomTextVisible = WeekVM.Instance().iWeekCount > 0;
                        break;
                    }
                case RankKind.Rank_Fans:
                    {
                        // For the fan list the footer is hidden when the presenter has the
                        // super-fans permission. Otherwise it shows only when iFansCount is
                        // exactly 1, so both 0 and 2 hide it.
                        if (FansVM.Instance().bPresenterHasSuperFansPermission)
                        {
                            bBottomTextVisible = false;
                        }
                        else
                        {
                            bBottomTextVisible = (FansVM.Instance().iFansCount == 1);
                        }
                        break;
                    }
                case RankKind.Rank_Play_Together_Week:
                    {

                        bBottomTextVisible = PlayTogetherWeekVM.Instance().iItemCount > 0;
                        break;
                    }
                case RankKind.Rank_Play_Together_Hour:
                    {

                        bBottomTextVisible = PlayTogetherHourRankVm.Instance().iItemCount > 0;
                        break;
                    }
                case RankKind.Rank_Play_Together_Contribution:
                    {

                        bBottomTextVisible = PlayTogetherContributionRankVm.Instance().iItemCount > 0;
                        break;
                    }
                default:
                    {
                        bBottomTextVisible = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Collapsed height; the bViewExpand setter switches this between 140 and 395.
        /// </summary>
        private int _iRankViewHeight = 140;
        
        public RankMode eMode
        {
            get { return _eMode; }
            set
            {
                Set("eMode", ref _eMode, value);
            }
        }

        public int iRankViewHeight
        {
            get { return _iRankViewHeight; }
            set
            {
                Set("iRankViewHeight", ref _iRankViewHeight, value);
            }
        }

        public bool bBottomTextVisible
        {
            get { return _bBottomTextVisible; }
            set
            {
                Set("bBottomTextVisible", ref _bBottomTextVisible, value);
            }
        }
        
        /// <summary>
        /// Each assignment rewrites iRankViewHeight, even when the flag does not change. Expanding
        /// also recomputes footer visibility, while collapsing leaves it as it was.
        /// </summary>
        public bool bViewExpand
        {
            get { return _bViewExpand; }
            set
            {
                Set("bViewExpand", ref _bViewExpand, value);

                if (_bViewExpand)
                    iRankViewHeight = 395;
                else
                    iRankViewHeight = 140;

                if (_bViewExpand)
                {
                   updateBottonContext();
                }
            }
        }

        public bool bVipVisible
        {
            get { return _bVipVisible; }
            set
            {
                Set("bVipVisible", ref _bVipVisible, value);
            }
        }

        public string sVipCount
        {
            get { return _sVipCount; }
            set
            {
                Set("sVipCount", ref _sVipCount, value);
            }
        }
        
        /// <summary>
        /// Also rebuilds the sVipCount label: 0 gives the bare label, and a value such as 12 gives
        /// the label followed by "(12)".
        /// </summary>
        public int iVipCount
        {
            get { return _iVipCount; }
            set
            {
                Set("iVipCount", ref _iVipCount, value);

                if (value == 0)
                    sVipCount = "贵宾";
                else
                {
                    sVipCount = string.Format("贵宾({0})", value);
                }
            }
        }

        public string sFansRankName
        {
            get { return _sFansRankName; }
            set
            {
                Set("sFansRankName", ref _sFansRankName, value);
            }
        }

        public string sBottonText
        {
            get { return _sBottonText; }
            set
            {
                Set("sBottonText", ref _sBottonText, value);
            }
        }

        public string sBottonText2
        {
            get { return _sBottonText2; }
            set
            {
                Set("sBottonText2", ref _sBottonText2, value);
            }
        }

        public string sBottonIco
        {
            get { return _sBottonIco; }
            set
            {
                Set("sBottonIco", ref _sBottonIco, value);
            }
        }

        /// <summary>
        /// Setting the room type switches kind and mode and sends requests at once. A play-together
        /// room gets Rank_Play_Together_Hour with Mode_PlayTogether, and any other type gets
        /// Rank_Hour with Mode_JiaoYou. DoReq(true) also requests the VIP list and collapses the
        /// panel.
        /// </summary>
        public JiaoyouRoomType.RoomType jiaoyouRoomType
        {
            set
            {
                Set("jiaoyouRoomType", ref _jiaoyouRoomType, value);

                eRankKind = value == JiaoyouRoomType.RoomType.PlayTogetherRoom ? (RankKind.Rank_Play_Together_Hour) : (RankKind.Rank_Hour);
                eMode = value == JiaoyouRoomType.RoomType.PlayTogetherRoom ? (RankMode.Mode_PlayTogether) : (RankMode.Mode_JiaoYou);
                DoReq(true);
            }
            get { return _jiaoyouRoomType; }
        }
        private JiaoyouRoomType.RoomType _jiaoyouRoomType;

        #endregion

        #region Member

        /// <summary>
        /// Starts at construction time, so DoVipRank ignores VIP pushes that arrive within 8
        /// seconds of the instance being created. clear sets it to 0 so the next push is accepted.
        /// </summary>
        private long lLastVipUpdateTime = DateTime.Now.Ticks;     
        private  bool _bBottomTextVisible;
        private RankMode _eMode;
        private  bool _bViewExpand;

        private  bool _bVipVisible = true;
        private  int _iVipCount = 0;
        private  string _sVipCount = "贵宾";
        private  string _sFansRankName = "粉丝榜";

        private RankKind _eRankKind;
        private string _sBottonText = "";
        private string _sBottonText2 = "";
        private string _sBottonIco = "";

        #endregion


        private RankVM()
        {
            // Subscribes to room-type messages. The as-cast yields null for any other object, and
            // those are ignored.
            CommImpl.Impl.Register(typeof(JiaoyouRoomType), delegate(object obj)
               {
                   var message = obj as JiaoyouRoomType;
                   if (message != null)
                   {
                       jiaoyouRoomType = message.iRoomType;
                   }
               });
        }

        /// <summary>
        /// Rank_None is the value unInit restores; it has no footer text and DoReq sends no request
        /// for it.
        /// </summary>
        public enum RankKind
        {
            Rank_None,
            Rank_Week,      //周贡献榜
            Rank_Fans,      //粉丝榜
            Rank_Vip,       //VIP
            Rank_Hour,      //在线时长
            Rank_Beat,      //内部交友，心动排行榜
            Rank_Stifled,   //内部交友， 小闷排行榜
            Rank_Play_Together_Hour,        // 玩一玩 时长榜
            Rank_Play_Together_Week,        // 玩一玩 周贡献榜
            Rank_Play_Together_Contribution,  // 玩一玩 订单榜 
        }

        /// <summary>
        /// unInit restores Mode_Normal; the room-type setter only ever picks the other two.
        /// </summary>
        public enum RankMode
        {
            Mode_Normal,    //正常模式
            Mode_JiaoYou,   //交友模式
            Mode_PlayTogether,      // 玩一玩（规则和排行榜数据）
            
        }

        /// <summary>
        /// Reassigning the current kind runs the setter again, which recomputes footer text, panel
        /// height and footer visibility without changing the selected list.
        /// </summary>
        public void upadte()
        {
            eRankKind = eRankKind;
        }

        /// <summary>
        /// Resets the VIP throttle and label, then uninitializes each list view model. Everything
        /// sits in one try, so if one call throws, the calls after it are skipped and the exception
        /// is posted on the bus as a TafLog message.
        /// </summary>
        public void clear()
        {
            try
            {
                 lLastVipUpdateTime = 0;
                sVipCount = "贵宾";
                VipVM.Instance().unInit();
                FansVM.Instance().unInit();

             
                HeartBeatRankVm.Instance().unInit();
                HeartPlugRankVm.Instance().unInit();
                HourRankVm.Instance().unInit();

                WeekVM.Instance().unInit();

                PlayTogetherHourRankVm.Instance().unInit();
                PlayTogetherWeekVM.Instance().unInit();
                PlayTogetherContributionRankVm.Instance().unInit();
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Exception: {0}", ex.ToString())));
            }
        }

        /// <summary>
        /// clear runs first. Setting the kind to Rank_None then blanks and hides the footer, and
        /// setting bViewExpand to false restores the 140 height.
        /// </summary>
        public void unInit()
        {
            clear();
            eMode = RankMode.Mode_Normal;
            eRankKind = RankKind.Rank_None;
            bViewExpand = false;
        }

        /// <summary>
        /// lUri is cast to SecPackType, and types without a case are dropped silently. VIP pushes
        /// stay here for throttling and counting; the other types are forwarded as raw bytes to
        /// their list view model.
        /// </summary>
        internal void DoPush(long lUri, List<byte> vData)
        {
            switch ((ZENTERIX.SecPackType)lUri)
            {
                case ZENTERIX.SecPackType.ZenterixVipListReq:
                    DoVipRank(vData);
                    break;
                case ZENTERIX.SecPackType.ZenterixWeekListReq:
                  WeekVM.Instance().DoWeekPush(vData);
                    break;
                case ZENTERIX.SecPackType.ZenterixHourListReq:
                    HourRankVm.Instance().DoHourRank(vData);
                    break;
                case ZENTERIX.SecPackType.ZenterixHeartPlugListReq:    //小闷排行榜
                    HeartPlugRankVm.Instance().DoHeartPlusRank(vData);
                    break;
                case ZENTERIX.SecPackType.ZenterixHeartBeadListReq:    //心动排行榜
                    HeartBeatRankVm.Instance().DoHeartBeatRank(vData);
                    break;
                case ZENTERIX.SecPackType.ZenterixPlayTogetherWeekListReq:      // 玩一玩 周贡献
                    PlayTogetherWeekVM.Instance().doUpdate(vData);
                    break;
                case ZENTERIX.SecPackType.ZenterixPlayTogetherAmountListReq:    // 玩一玩 订单流水
                    PlayTogetherContributionRankVm.Instance().doUpdate(vData);
                    break;
                case ZENTERIX.SecPackType.ZenterixPlayTogetherHourListReq:
                    PlayTogetherHourRankVm.Instance().doUpdate(vData);
                break;
            }
        }

        /// <summary>
        /// Room identifiers are read from CenterInfo on every call. Only the selected kind's list
        /// is requested, plus the VIP list when bUpdateVip is set. Any exception ends the method
        /// quietly without logging and skips the requests not yet sent.
        /// </summary>
        internal void DoReq(bool bUpdateVip = false)
        {
            try
            {
                long lPid = global::MsgBus.CenterInfo.Instance().lRoomPid;
                long lTid = global::MsgBus.CenterInfo.Instance().lRoomTid;
                long lSid = global::MsgBus.CenterInfo.Instance().lRoomSid;
                int iGameId = global::MsgBus.CenterInfo.Instance().iRoomGameID;

                
                if (bUpdateVip)
                {
                    VipVM.Instance().ReqVip(lPid, lTid, lSid);
                    // Going through the setter after the VIP refresh collapses the panel and
                    // resets its height to 140.
                    bViewExpand = false;
                }

                if (eRankKind == RankKind.Rank_Week)
                {
                    WeekVM.Instance().ReqWeek(lPid, lTid, lSid);
                }
                else if (eRankKind == RankKind.Rank_Fans)
                {
                    // The fan request needs only the presenter id. Week and VIP requests take pid,
                    // tid and sid, and the hour and play-together requests take pid and the game
                    // id.
                    FansVM.Instance().ReqFans(lPid);
                }
                else if (eRankKind == RankKind.Rank_Vip)
                {
                    VipVM.Instance().ReqVip(lPid, lTid, lSid);
                }
                else if(eRankKind == RankKind.Rank_Beat)
                {
                    HeartBeatRankVm.Instance().ReqHeartBeatRankList(lPid);       // 交友心动排行
                }
                else if (eRankKind == RankKind.Rank_Stifled)
                {
                    HeartPlugRankVm.Instance().ReqHeartPlugRankList(lPid);       // 交友小闷排行
                }
                else if (eRankKind == RankKind.Rank_Hour)
                {
                    HourRankVm.Instance().ReqHourRankList(lPid, iGameId); // 交友在线时长
                }
                else if(eRankKind == RankKind.Rank_Play_Together_Hour)
                {
                    PlayTogetherHourRankVm.Instance().ReqRankList(lPid, iGameId);        // 玩一玩时长榜
                }
                else if (eRankKind == RankKind.Rank_Play_Together_Week)
                {
                    PlayTogetherWeekVM.Instance().ReqRankList(lPid, iGameId);       // 玩一玩周贡献
                }
                else if (eRankKind == RankKind.Rank_Play_Together_Contribution)
                {
                    PlayTogetherContributionRankVm.Instance().ReqRankList(lPid, iGameId);     // 玩一玩订单流水
                }
            }
            catch
            {
                return;
            }
        }

        private void DoVipRank(List<byte> vData)
        {
            try
            {
                // Throttle window: a push 5 seconds after the last accepted one is dropped, while
                // one 9 seconds after is handled. The timestamp is updated before decoding, so a
                // push that fails to decode still starts a new 8-second window.
                if (DateTime.Now.Ticks - lLastVipUpdateTime < TimeSpan.FromSeconds(8).Ticks)
                    return;
                lLastVipUpdateTime = DateTime.Now.Ticks;

                // A null decode result or any exception in this method ends handling silently and
                // leaves iVipCount unchanged.
                ZENTERIX.VipBarListRsp rsp = WupHelper.ByteToResp<ZENTERIX.VipBarListRsp>(vData.ToArray());
                if (null == rsp)
                    return;

                // The total from the response is stored before forwarding, so the sVipCount label
                // and the VIP footer prefix use the server's total.
                iVipCount = rsp.iTotal;

                VipVM.Instance().DoVipPush(rsp);
            }
            catch
            {
            }
        }

       
    }
}
