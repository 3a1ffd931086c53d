/*
 * Holds the state that all rank tabs in the room panel share: the selected kind, the panel height
 * and expanded flag, VIP visibility and the count caption, and the display name of every tab. The
 * names start from built-in defaults. A server config, fetched once 2 seconds after the singleton
 * is created, overwrites them. DoReq reads the current room ids from CenterInfo and sends the
 * request for the selected kind to that kind's own singleton view model. The contribution list,
 * for one, checks eRankKind again before it accepts data.
 */
using System.Collections.Generic;


using BelvaTra.UILibrary.Helper;
using ZENTERIX;
using BelvaTra.Net;
using Wup;
using System.Threading.Tasks;
using System.Threading;
using System.Windows;

using Zenterix.RoomInteractive.Rank.Child;
using Zenterix.MsgBus;
using System.Text.Json;

namespace Zenterix.RoomInteractive.Rank
{
    public class RankVM : ViewModelBase
    {
        /// <summary>
        /// Created at type initialization. The private constructor starts the config fetch.
        /// </summary>
        private static RankVM _vm = new RankVM();

        public static RankVM VM
        {
            get { return _vm; }
        }

        /// <summary>
        /// 房间pid
        /// </summary>
        public static long lRankPid { get; set; } = 0;

        /// <summary>
        /// vms
        /// </summary>
        private bool _bViewExpand = false;
        /// <summary>
        /// Set by RankView's expand toggle together with iRankViewHeight.
        /// </summary>
        public bool bViewExpand {
            get { return _bViewExpand; }
            set {_bViewExpand = value; RaisePropertyChanged("bViewExpand");}
        }

        /// <summary>
        /// vm
        /// </summary>
        private int _iRankViewHeight = 140;
        private RankMode _eRankMode;
        /// <summary>
        /// Starts at the weekly rank. RankView replaces it each time the panel is entered.
        /// </summary>
        private RankKind _eRankKind = RankKind.Rank_Week;
        private bool _bVipVisible = true;
        private string _sVipCount = "贵宾"; //贵宾
        private string _sFansName = "粉丝"; //粉丝

        private string _sWeekName = "亲密"; //亲密
        private string _sYanZhiHourName = "小时互动"; //小时互动
        private string _sJiaoYouHourName = "热度"; //热度
        private string _sJiaoYouWeekName = "亲密"; //亲密

        private string _sJiaoYouHeartName = "甜蜜"; //甜蜜
        private string _sJiaoYouStifledName = "欢乐"; //欢乐

        private string _sPlayHourName = "小时互动"; //小时互动
        private string _sPlayMasterName = "大神互动"; //大神互动
        private string _sPlayWeekName = "亲密互动"; //亲密互动

        /// <summary>
        /// Prefix for sVipCount, replaced from the server config key sVIPRank. It raises no change
        /// notice itself.
        /// </summary>
        public string sVipRankName { get; set; } = "贵宾"; //服务器下发的VIP名称

        private RankVM()
        {
            try
            {

                Task.Factory.StartNew(() => {
                    try {
                        // Inside a task started here, the fetch waits 2 seconds before sending. An
                        // exception is swallowed and nothing retries, so the default names stay.
                        Thread.Sleep(2000);
                        ReqRankServerConfig();
                    }
                    catch { }
                });

            }
            catch { }
        }

        /// <summary>
        /// RankView toggles this between 140 and 395 and tests against 140 to tell collapsed from
        /// expanded.
        /// </summary>
        public int iRankViewHeight
        {
            get { return _iRankViewHeight; }
            set { _iRankViewHeight = value; RaisePropertyChanged("iRankViewHeight"); }
        }

        public RankMode eRankMode
        {
            get { return _eRankMode; }
            set { _eRankMode = value; RaisePropertyChanged("eRankMode"); }
        }

        public RankKind eRankKind
        {
            get { return _eRankKind; }
            // Every assignment raises the change, even when the value is the same. The rank view
            // models read this value to decide whether to accept results.
            set { _eRankKind = value; RaisePropertyChanged("eRankKind");}
        }

        public bool bVipVisible
        {
            get { return _bVipVisible; }
            set { base.Set<bool>("bVipVisible", ref _bVipVisible, value); }
        }
        private int _iVipCount;
        public string sVipCount
        {
            get { return _sVipCount; }
            set
            {
                _sVipCount = value;
                RaisePropertyChanged("sVipCount");
            }
        }

        /// <summary>
        /// Setting the count rebuilds sVipCount from sVipRankName. A count of 0 gives just the
        /// name, and 12 gives name(12). Changing sVipRankName afterwards leaves sVipCount as it is
        /// until the count is set again.
        /// </summary>
        public int iVipCount
        {
            get { return _iVipCount; }
            set
            {
                _iVipCount = value;

                if (value == 0)
                {
                    sVipCount = this.sVipRankName;
                }
                else
                {
                    sVipCount = string.Format("{0}({1})", this.sVipRankName, value);
                }

                RaisePropertyChanged("iVipCount");
            }
        }

        public string sFansName {
            get { return _sFansName; }
            set { base.Set<string>("sFansName", ref _sFansName, value);}
        }

        public string sWeekName {
            get { return _sWeekName; }
            set { base.Set<string>("sWeekName", ref _sWeekName, value); }
        }

        public string sYanZhiHourName {
            get { return _sYanZhiHourName; }
            set { base.Set<string>("sYanZhiHourName", ref _sYanZhiHourName, value); }
        }

        public string sJiaoYouHourName {
            get { return _sJiaoYouHourName; }
            set { base.Set<string>("sJiaoYouHourName", ref _sJiaoYouHourName, value); }
        }

        public string sJiaoYouWeekName {
            get { return _sJiaoYouWeekName; }
            set { base.Set<string>("sJiaoYouWeekName", ref _sJiaoYouWeekName, value); }
        }

        public string sJiaoYouHeartName {
            get { return _sJiaoYouHeartName; }
            set { base.Set<string>("sJiaoYouHeartName", ref _sJiaoYouHeartName, value); }
        }

        public string sJiaoYouStifledName {
            get { return _sJiaoYouStifledName; }
            set { base.Set<string>("sJiaoYouStifledName", ref _sJiaoYouStifledName, value); }
        }


        public string sPlayHourName {
            get { return _sPlayHourName; }
            set { base.Set<string>("sPlayHourName", ref _sPlayHourName, value); }
        }

        public string sPlayMasterName {
            get { return _sPlayMasterName; }
            set { base.Set<string>("sPlayMasterName", ref _sPlayMasterName, value); }
        }

        public string sPlayWeekName {
            get { return _sPlayWeekName; }
            set { base.Set<string>("sPlayWeekName", ref _sPlayWeekName, value); }
        }

        /// <summary>
        /// Asks the config service for the variable LiveRoomRankCfg with value "1". The reply
        /// arrives in OnReqRankServerConfigFinish.
        /// </summary>
        private void ReqRankServerConfig()
        {
            try
            {
                GetConfigReq req = new GetConfigReq();
                req.tId = CenterInfo.Instance.UserId();
                req.mpVariable = new Dictionary<string, string>();
                req.mpVariable.Add("LiveRoomRankCfg", "1");


                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "mobileui", "getConfig"),
                    ActOnCall = OnReqRankServerConfigFinish
                });
            }
            catch { }
        }

        private void OnReqRankServerConfigFinish(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                // A null packet is the only failure test here. The ret code is not read, and a
                // failed decode ends in the catch below.
                if (pack == null)
                {
                    return;
                }
                var rsp = WupHelper.PacketToResp<GetConfigRsp>(pack);

                if (rsp.mpConfig == null)
                {
                    return;
                }
                // The config value is a JSON object. Each known key replaces one tab name, and
                // only when its text is non-empty, so a missing or blank key keeps the current
                // name.
                if (rsp.mpConfig.ContainsKey("LiveRoomRankConfigJson"))
                {
                    // Values come back as JsonElement objects, and ToString on a string element
                    // gives its text. A JSON null value throws on ToString, and the catch then
                    // stops the remaining keys.
                    Dictionary<string, object> dictRank = JsonSerializer.Deserialize<Dictionary<string, dynamic>>(rsp.mpConfig["LiveRoomRankConfigJson"]);
                    //设置亲密 排行
                    if (dictRank.ContainsKey("sWeekRank") && !string.IsNullOrEmpty(dictRank["sWeekRank"].ToString()))
                    {
                        sWeekName = dictRank["sWeekRank"].ToString();
                    }
                    if (dictRank.ContainsKey("sFansRank") && !string.IsNullOrEmpty(dictRank["sFansRank"].ToString()))
                    {
                        sFansName = dictRank["sFansRank"].ToString();
                    }

                    if (dictRank.ContainsKey("sYanzhiHourRank") && !string.IsNullOrEmpty(dictRank["sYanzhiHourRank"].ToString()))
                    {
                        sYanZhiHourName = dictRank["sYanzhiHourRank"].ToString();
                    }
                    if (dictRank.ContainsKey("sJiaoYouHourRank") && !string.IsNullOrEmpty(dictRank["sJiaoYouHourRank"].ToString()))
                    {
                        sJiaoYouHourName = dictRank["sJiaoYouHourRank"].ToString();
                    }
                    if (dictRank.ContainsKey("sJiaoYouWeekRank") && !string.IsNullOrEmpty(dictRank["sJiaoYouWeekRank"].ToString()))
                    {
                        sJiaoYouWeekName = dictRank["sJiaoYouWeekRank"].ToString();
                    }

                    // The server key names differ from the property names. sJiaoYouLoveRank feeds
                    // sJiaoYouHeartName and sJiaoYouDissRank feeds sJiaoYouStifledName.
                    if (dictRank.ContainsKey("sJiaoYouLoveRank") && !string.IsNullOrEmpty(dictRank["sJiaoYouLoveRank"].ToString()))
                    {
                        sJiaoYouHeartName = dictRank["sJiaoYouLoveRank"].ToString();
                    }
                    if (dictRank.ContainsKey("sJiaoYouDissRank") && !string.IsNullOrEmpty(dictRank["sJiaoYouDissRank"].ToString()))
                    {
                        sJiaoYouStifledName = dictRank["sJiaoYouDissRank"].ToString();
                    }

                    //设置陪玩排行榜
                    if (dictRank.ContainsKey("sPeiWanHourRank") && !string.IsNullOrEmpty(dictRank["sPeiWanHourRank"].ToString()))
                    {
                        sPlayHourName = dictRank["sPeiWanHourRank"].ToString();
                    }
                    if (dictRank.ContainsKey("sPeiWanWeekRank") && !string.IsNullOrEmpty(dictRank["sPeiWanWeekRank"].ToString()))
                    {
                        sPlayWeekName = dictRank["sPeiWanWeekRank"].ToString();
                    }
                    // sPeiWanContributionRank feeds sPlayMasterName.
                    if (dictRank.ContainsKey("sPeiWanContributionRank") && !string.IsNullOrEmpty(dictRank["sPeiWanContributionRank"].ToString()))
                    {
                        sPlayMasterName = dictRank["sPeiWanContributionRank"].ToString();
                    }

                    if (dictRank.ContainsKey("sVIPRank") && !string.IsNullOrEmpty(dictRank["sVIPRank"].ToString()))
                    {
                        // Only the stored prefix changes here. sVipCount keeps its text until
                        // iVipCount is next set.
                        this.sVipRankName = dictRank["sVIPRank"].ToString();
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the room pid, tid and sid from CenterInfo at call time. With bUpdateVip, the VIP
        /// request goes first, and it is sent a second time if VIP is also the selected kind.
        /// </summary>
        internal void DoReq(bool bUpdateVip = false)
        {
            try
            {

                long lPid = CenterInfo.Instance.lRoomPid;
                long lTid = CenterInfo.Instance.lRoomTid;
                long lSid = CenterInfo.Instance.lRoomSid;
                int iGameID = CenterInfo.Instance.iRoomGameID;
                if (bUpdateVip) {
                    VipVM.VM.ReqVipAsync(lPid, lTid, lSid);
                }
                // Each call requests only one kind. Rank_None and any unlisted kind send nothing
                // here. For example, while RankView has set Rank_None during its privilege check,
                // DoReq(true) sends only the VIP request.
                switch (eRankKind)
                {
                    case RankKind.Rank_Week:
                        {
                            WeekVM.VM.ReqWeek(lPid, false);
                        }
                        break;
                    case RankKind.Rank_Fans:
                        {
                            FansVM.VM.ReqFans(lPid);
                        }
                        break;
                    case RankKind.Rank_Vip:
                        {
                            VipVM.VM.ReqVipAsync(lPid, lTid, lSid);
                        }
                        break;
                    //交友 小时榜 
                    case RankKind.Rank_Hour:
                        {
                            Zenterix.RoomInteractive.Rank.JiaoYou.HourRankVM.VM.ReqHourRank(lPid);
                        }
                        break;
                    case RankKind.Rank_Beat:
                        {
                            Zenterix.RoomInteractive.Rank.JiaoYou.HeartBeatRankVM.VM.ReqHeartBeatRankList(lPid);
                        }
                        break;
                    case RankKind.Rank_Stifled:
                        {
                            Zenterix.RoomInteractive.Rank.JiaoYou.HeartStifledRankVM.VM.ReqHeartStifledRankList(lPid);
                        }
                        break;

                    case RankKind.Rank_Play_Together_Hour:
                        {
                            Zenterix.RoomInteractive.Rank.PeiWan.PlayTogetherHourRankVM.VM.ReqPlayTogetherHourRankList(lPid);
                        }
                        break;

                    case RankKind.Rank_Play_Together_Week:
                        {
                            Zenterix.RoomInteractive.Rank.PeiWan.PlayTogetherWeekRankVM.VM.ReqPlayTogetherWeekRankList(lPid);
                        }
                        break;

                    case RankKind.Rank_Play_Together_Contribution:
                        {
                            Zenterix.RoomInteractive.Rank.PeiWan.PlayTogetherContributionRankVM.VM.ReqContributionRankList(lPid);
                        }
                        break;
                    default:
                        break;
                }
          }
            catch { }
        }
    }
}
