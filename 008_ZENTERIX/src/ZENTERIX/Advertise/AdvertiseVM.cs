/*
 * Decides whether in-room and out-of-room ads may show, requests ad slots from the ad service,
 * turns the replies into AdvertiseJce messages and forwards ad tracking reports. Per-day close
 * counts live in _localAdvertiseConfig. They are loaded once from a base64 JCE file at
 * construction and written back after each close. Backend pushes arriving on the message bus set
 * the close limits, the per-room range list and the on/off switches. SetData picks a scenario and
 * sends one of five query requests, all answered by OnQueryAdRsp, which parses the slots, caches
 * each ad's third-party URLs and posts the result. Track notices from the bus go through
 * OnBusRecvMsg, which sends the matching ad_report call, counts closes and fires the cached URLs.
 */
using VelreNex.TeldaTix;
using VelreNex.WelriVo;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Report;
using BelvaTra.Net;
using BelvaTra.Management;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text.Json;
using System.Web;
using Wup;
using Wup.Jce;

namespace Zenterix.Advertise
{
    public class AdvertiseVM
    {
		/// <summary>
		/// The instance is built on the first read of Instance, and Lazy&lt;T&gt; in its default
		/// mode runs the factory only once even when several threads read it together. That first
		/// read also reads the config file from disk and registers on the message bus, since the
		/// constructor does both.
		/// </summary>
		public static AdvertiseVM Instance => Lazy.Value;
		private static readonly Lazy<AdvertiseVM> Lazy = new Lazy<AdvertiseVM>(() =>
		{
			return new AdvertiseVM();
		});

        /// <summary>
        /// Bus endpoint through which OnBusRecvMsg receives ad tracking notices and backend
        /// configuration pushes. It is created and registered in the constructor and kept for the
        /// life of the instance.
        /// </summary>
        private MsgBusImpl BusImpl { get; set; }

        /// <summary>
        /// 用户主动关闭顶部条广告标识
        /// </summary>
        private bool _bUserCloseTitleAd = false;
        /// <summary>
        /// 用户主动关闭搜索面板广告标识
        /// </summary>
        private bool _bUserCloseSearchAd = false;
        /// <summary>
        /// 用户主动关闭导航栏广告标识
        /// </summary>
        private bool _bUserCloseNaviAd = false;
        /// <summary>
        /// 广告本地配置
        /// </summary>
        private AdvertiseConfig _localAdvertiseConfig = new AdvertiseConfig();
        /// <summary>
        /// 广告配置文件路径
        /// </summary>
        private string _advertiseConfigPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\AdvertiseConfig.config");
        /// <summary>
        /// 广告开关传数据给C++层
        /// </summary>
        private readonly AdvertiseSwitch _advertiseSwitch = new AdvertiseSwitch();
        /// <summary>
        /// 聊天框顶部banner广告是否打开开关
        /// </summary>
        private bool _bChatViewTopSwitch = true;
        /// <summary>
        /// 悬浮球广告是否打开开关
        /// </summary>
        private bool _bFloatingBallSwitch = true;
        /// <summary>
        /// App顶部条广告是否打开开关
        /// </summary>
        private bool _bTitleSwitch = true;
        /// <summary>
        /// App导航栏广告是否打开开关
        /// </summary>
        private bool _bNaviSwitch = true;
        /// <summary>
        /// App搜索面板广告是否打开开关
        /// </summary>
        private bool _bSearchSwitch = true;
        /// <summary>
        /// 广告频控map
        /// </summary>
        private readonly Dictionary<int, int> _frequencyMap = new Dictionary<int, int>();
        /// <summary>
        /// 命中频控直播间列表
        /// </summary>
        private readonly List<int> _frequencyRangeList = new List<int>();
        /// <summary>
        /// 每个维度每个广告第三方上报链接
        /// </summary>
        private readonly Dictionary<string, Dictionary<int, List<string>>> _mapThirdUri = new Dictionary<string, Dictionary<int, List<string>>>();
        /// <summary>
        /// 主播信息
        /// </summary>
        private AdxServer.Presenter _presenter = new AdxServer.Presenter();
        /// <summary>
        /// 直播间信息
        /// </summary>
        private AdxServer.Content _content = new AdxServer.Content();
        /// <summary>
        /// 广告场景化pid
        /// </summary>
        private long _lPid = 0;

        /// <summary>
        /// The saved per-day close counts are loaded before the bus receiver is wired. A
        /// configuration push handled by OnBusRecvMsg therefore already finds _localAdvertiseConfig
        /// populated.
        /// </summary>
        public AdvertiseVM()
        {
            //读取本地存储的广告数据配置
            ReadAdvertiseConfig();

            // The receive callback is attached before RegiserMsg is called, so the handler is
            // already set when registration happens.
            BusImpl = new MsgBusImpl();
            ((IMsgBus)BusImpl).InvokeBusRecv = OnBusRecvMsg;
            BusImpl.RegiserMsg();
        }

        /// <summary>
        /// 读取本地存储的广告数据配置，若有数据且满足条件，则使用本地配置
        /// </summary>
        private void ReadAdvertiseConfig()
        {
            try
            {
                // In the dev environment the path field is switched to a separate file.
                // SaveAdvertiseConfig repeats the same switch, so reads and writes use the same
                // file.
                if (FXService.Instance.bDevEnv)
                {
                    _advertiseConfigPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\AdvertiseConfigDev.config");
                }

                //广告本地数据不存在，则无需处理
                if (!File.Exists(_advertiseConfigPath))
                    return;

                //临时接收本地数据
                AdvertiseConfig localTempConfig = new AdvertiseConfig();

                // The file holds a single base64 string of a JCE-serialized AdvertiseConfig, so
                // the whole content is read at once and decoded in one step. A malformed string
                // makes Convert.FromBase64String throw. The catch below logs it, and the defaults
                // from the field initializer remain.
                using (StreamReader sr = File.OpenText(_advertiseConfigPath))
                {
                    string sLine = sr.ReadToEnd();
                    if (!String.IsNullOrEmpty(sLine))
                    {
                        JceInputStream jis = new JceInputStream(Convert.FromBase64String(sLine));
                        localTempConfig.ReadFrom(jis);
                    }

                    // Records are valid only for the day they were written. Each section's CurDate
                    // is compared as text against today's date in the same day format. For
                    // example, a section stamped with yesterday's date fails the match, so the
                    // fresh default section stays in place and its close count and switch start
                    // over.
                    string sCurDate = DateTime.Now.ToString("yyyy年MM月dd日");
                    //悬浮球广告未过期
                    if (sCurDate == localTempConfig.XfqAdvertise.CurDate)
                    {
                        // Each of the five sections is kept or dropped on its own, so one expired
                        // section does not discard the others.
                        _localAdvertiseConfig.XfqAdvertise = localTempConfig.XfqAdvertise;
                    }
                    //顶部条广告未过期
                    if (sCurDate == localTempConfig.TopBannerAdvertise.CurDate)
                    {
                        _localAdvertiseConfig.TopBannerAdvertise = localTempConfig.TopBannerAdvertise;
                    }
                    //App顶部条广告未过期
                    if (sCurDate == localTempConfig.TitleAdvertise.CurDate)
                    {
                        _localAdvertiseConfig.TitleAdvertise = localTempConfig.TitleAdvertise;
                    }
                    //App导航栏广告未过期
                    if (sCurDate == localTempConfig.NaviAdvertise.CurDate)
                    {
                        _localAdvertiseConfig.NaviAdvertise = localTempConfig.NaviAdvertise;
                    }
                    //App搜索面板广告未过期
                    if (sCurDate == localTempConfig.SearchAdvertise.CurDate)
                    {
                        _localAdvertiseConfig.SearchAdvertise = localTempConfig.SearchAdvertise;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here only loses the saved counts. The instance keeps its default
                // sections and carries on.
                LogUtils.Error("Advertise", "ReadAdvertiseConfig Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 保存广告本地数据
        /// </summary>
        private void SaveAdvertiseConfig()
        {
            try
            {
                // The whole config, all five sections, is written on every call, so it has to run
                // after the in-memory counters change. ChangeAdvertiseConfig calls it at the end
                // of each close.
                if (_localAdvertiseConfig == null)
                    return;

                string strFilePath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\");

                // The Advertise folder under the app config path may not exist on a first run, and
                // File.CreateText does not create folders, so the folder is created here.
                if (!Directory.Exists(strFilePath))
                    Directory.CreateDirectory(strFilePath);

                if (FXService.Instance.bDevEnv)
                {
                    _advertiseConfigPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\AdvertiseConfigDev.config");
                }

                AdvertiseConfig localAdvertiseConfig = _localAdvertiseConfig;
                JceOutputStream jos = new JceOutputStream();
                // The JCE bytes are base64-encoded, so the file holds plain text that
                // ReadAdvertiseConfig decodes back with Convert.FromBase64String.
                localAdvertiseConfig.WriteTo(jos);
                string sConfig = Convert.ToBase64String(jos.toByteArray());
                // File.CreateText creates the file or truncates it, so the previous content is
                // replaced rather than appended to.
                using (StreamWriter sw = File.CreateText(_advertiseConfigPath))
                {
                    sw.Write(sConfig); //保存配置数据
                    sw.Flush(); //缓冲区数据写入到流writeFile中
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SaveAdvertiseConfig Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 【频控】广告频控策略变化处理
        /// iType:0-悬浮球,1-banner,2-App顶部条广告,3-搜索面板广告,4-App侧边广告
        /// </summary>
        private void ChangeAdvertiseConfig(int iType, string pid)
        {
            // Called when a close notice arrives, with iType taken from the notice's ShowType and
            // pid from its AnchorUid. The floating ball (0) and chat banner (1) count closes per
            // room when their type is in the frequency range list, and app-wide otherwise. The
            // title (2), search (3) and navigation (4) ads always count app-wide and also raise a
            // user-close flag. Types 5, 6 and 7 return before anything is saved. Any other type
            // changes nothing but still triggers a save.
            try
            {
                //场景化广告暂时不处理
                if (iType == 5 || iType == 6 || iType == 7)
                    return;

                // Guards against a null config so the section lookups below can run.
                if (_localAdvertiseConfig == null)
                    _localAdvertiseConfig = new AdvertiseConfig();

                //顶部Banner广告
                if (iType == 1)
                {
                    // The section object is taken from the config and changed in place by the
                    // helpers below. The change is therefore visible in _localAdvertiseConfig
                    // without being assigned back.
                    AdvertiseItemInfo topBannerAdvertise = _localAdvertiseConfig.TopBannerAdvertise;
                    if (topBannerAdvertise != null)
                    {
                        //如果在需要处理的房间ID内，则按房间ID处理，否则整个App端处理
                        if (IsRoomFrequencyRangeAd(iType))
                        {
                            ChangeRoomAdAdvertiseItemInfo(pid, ref topBannerAdvertise);
                        }
                        else
                        {
                            ChangeOutRoomAdAdvertiseItemInfo(ref topBannerAdvertise);
                        }
                    }
                }
                //悬浮球广告
                else if (iType == 0)
                {
                    AdvertiseItemInfo xfqAdvertise = _localAdvertiseConfig.XfqAdvertise;
                    if (xfqAdvertise != null)
                    {
                        //如果在需要处理的房间ID内，则按房间ID处理，否则整个App端处理
                        if (IsRoomFrequencyRangeAd(iType))
                        {
                            ChangeRoomAdAdvertiseItemInfo(pid, ref xfqAdvertise);
                        }
                        else
                        {
                            ChangeOutRoomAdAdvertiseItemInfo(ref xfqAdvertise);
                        }
                    }
                }
                //App顶部条广告
                else if (iType == 2)
                {
                    AdvertiseItemInfo titleAdvertise = _localAdvertiseConfig.TitleAdvertise;
                    if (titleAdvertise != null)
                    {
                        ChangeOutRoomAdAdvertiseItemInfo(ref titleAdvertise);
                    }
                    // The user-close flags live only in memory, and nothing in this class clears
                    // them. While any one is set, SetData sends that slot's switch as false. Once
                    // all three are set, SetData stops sending out-of-room requests for the rest
                    // of the process.
                    _bUserCloseTitleAd = true;
                }
                //App导航栏广告
                else if (iType == 4)
                {
                    AdvertiseItemInfo naviAdvertise = _localAdvertiseConfig.NaviAdvertise;
                    if (naviAdvertise != null)
                    {
                        ChangeOutRoomAdAdvertiseItemInfo(ref naviAdvertise);
                    }
                    _bUserCloseNaviAd = true;
                }
                //搜索面板广告
                else if (iType == 3)
                {
                    AdvertiseItemInfo searchAdvertise = _localAdvertiseConfig.SearchAdvertise;
                    if (searchAdvertise != null)
                    {
                        ChangeOutRoomAdAdvertiseItemInfo(ref searchAdvertise);
                    }
                    _bUserCloseSearchAd = true;
                }

                //保存到本地
                SaveAdvertiseConfig();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "ChangeAdvertiseConfig Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 广告类型是否处于频控范围内
        /// </summary>
        /// <param name="iType">广告类型</param>
        /// <returns></returns>
        private bool IsRoomFrequencyRangeAd(int iType)
        {
            // True only for types listed in _frequencyRangeList. HandleAppServerConfig fills that
            // list with 0 and 1 when LiveRoomCfgType is 2 and empties it otherwise. Before any
            // configuration push the list is empty, so every type is counted app-wide.
            if (_frequencyRangeList.Contains(iType))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 频控访问次数，0：总访问次数，1：每个直播间访问次数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private int GetFrequencyCount(int key)
        {
            //默认关闭一次广告，则无广告
            int count = 1;

            //若未拿到后台频控配置数据，则使用默认值，若有，则使用后台配置值
            if (_frequencyMap.ContainsKey(key))
            {
                // Key 0 is the app-wide close limit and key 1 the per-room limit, both written by
                // HandleAppServerConfig. Values of 1 or less fall back to 1. A pushed 3 gives 3,
                // while a pushed 0 or a missing key gives 1, so a single close hides the ad for
                // the day.
                int tempCount = _frequencyMap[key];
                if (tempCount > 1)
                    count = tempCount;
            }
            return count;
        }

        /// <summary>
        /// 频控处理，当广告信息为处于房间ID内，则根据房间ID处理
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="item"></param>
        private void ChangeRoomAdAdvertiseItemInfo(string pid, ref AdvertiseItemInfo item)
        {
            // Per-room close counting. The item's RoomAdCloseInfoMap holds one AdvertiseRoomInfo
            // per room key, with that room's close count and switch. The item's single CurDate
            // decides whether the whole map still belongs to today.
            if (item == null)
                return;
            try
            {
                //当广告处于频控范围内，有针对频控直播间的一个独立策略，读取该策略值
                int iRoomCount = GetFrequencyCount(1);

                // First record for this item: the map is created with this room at one close. With
                // a limit of 1 the room's switch goes off at once; with a higher limit the switch
                // is left as the new AdvertiseRoomInfo has it.
                if (item.RoomAdCloseInfoMap == null)
                {
                    AdvertiseRoomInfo roomInfo = new AdvertiseRoomInfo();
                    roomInfo.CloseCount = 1;
                    item.RoomAdCloseInfoMap = new Dictionary<string, AdvertiseRoomInfo>();

                    //如果后台策略配置广告可以展示的总次数为1，设置开关为False
                    if (iRoomCount == 1)
                    {
                        roomInfo.Switch = false;
                    }
                    item.RoomAdCloseInfoMap.Add(pid, roomInfo);
                }
                else
                {
                    string sCurDate = DateTime.Now.ToString("yyyy年MM月dd日");
                    // On the same day, the room's count grows by one and the switch goes off once
                    // the count reaches the limit. With a per-room limit of 3, the first and
                    // second closes leave the switch alone. The third makes CloseCount 3, which
                    // meets 3 and turns it off.
                    if (item.CurDate == sCurDate)
                    {
                        if (item.RoomAdCloseInfoMap.ContainsKey(pid))
                        {
                            AdvertiseRoomInfo roomInfo = item.RoomAdCloseInfoMap[pid];
                            roomInfo.CloseCount = roomInfo.CloseCount + 1;
                            if (roomInfo.CloseCount >= iRoomCount)
                            {
                                roomInfo.Switch = false;
                            }
                        }
                        else
                        {
                            // A room not yet seen today starts at one close, handled the same way
                            // as the first record above.
                            AdvertiseRoomInfo roomInfo = new AdvertiseRoomInfo();
                            roomInfo.CloseCount = 1;
                            //如果后台策略配置广告可以展示的总次数为1，设置开关为False
                            if (iRoomCount == 1)
                            {
                                roomInfo.Switch = false;
                            }
                            item.RoomAdCloseInfoMap.Add(pid, roomInfo);
                        }
                    }
                    else  //已经过期，则清空直播间关闭记录
                    {
                        // On a new day every room's record is dropped, and this close is not added
                        // to the emptied map. The next close that day starts its room at one.
                        item.RoomAdCloseInfoMap.Clear();
                    }
                }
                // The date is stamped after every branch, so the next call compares against today.
                item.CurDate = DateTime.Now.ToString("yyyy年MM月dd日");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "ChangeRoomAdAdvertiseItemInfo Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 【频控】广告频控策略变化处理
        /// </summary>
        /// <param name="item"></param>
        private void ChangeOutRoomAdAdvertiseItemInfo(ref AdvertiseItemInfo item)
        {
            // App-wide close counting on the item's own CloseCount, Switch and CurDate. It is used
            // for the title, navigation and search sections, and for the floating ball and banner
            // when they are not in per-room mode.
            if (item == null)
                return;
            try
            {
                //当广告处于频控范围内，有一个总的频控策略，读取该策略值
                int iTotal = GetFrequencyCount(0);

                string sCurDate = DateTime.Now.ToString("yyyy年MM月dd日");
                //广告记录已过期，重置关闭次数
                if (item.CurDate != sCurDate)
                {
                    // A record from an earlier day is reset before counting, so the limit applies
                    // per calendar day.
                    item.CloseCount = 0;
                    item.Switch = true;
                }
                item.CloseCount = item.CloseCount + 1;
                //关闭次数达到频控次数，后续当日内不再展示
                if (item.CloseCount >= iTotal)
                {
                    // Example with an app-wide limit of 2, starting from yesterday's record at
                    // CloseCount 5. The reset gives 0, and the first close today gives 1 and keeps
                    // the switch on. The second close gives 2, which meets the limit and turns the
                    // switch off until the date changes.
                    item.Switch = false;
                }
                item.CurDate = DateTime.Now.ToString("yyyy年MM月dd日");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "ChangeOutRoomAdAdvertiseItemInfo Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 是否显示公聊框顶部banner广告
        /// </summary>
        /// <returns></returns>
        private bool GetBannerAdSwitch(string pid)
        {
            // Returns whether the chat banner may be requested for the room given by pid. The
            // result defaults to true. A room with no close record, or an exception such as a
            // missing TopBannerAdvertise section, therefore leaves the banner allowed.
            bool switchState = true;
            try
            {
                //广告处于频控范围内，则按直播间处理
                if (IsRoomFrequencyRangeAd(1))
                {
                    Dictionary<string, AdvertiseRoomInfo> topBannerRoomInfoMap = _localAdvertiseConfig.TopBannerAdvertise.RoomAdCloseInfoMap;
                    if (topBannerRoomInfoMap != null && topBannerRoomInfoMap.ContainsKey(pid))
                    {
                        AdvertiseRoomInfo roomInfo = topBannerRoomInfoMap[pid];

                        //当广告处于频控范围内，有针对频控直播间的一个独立策略，读取该策略值
                        int iRoomCount = GetFrequencyCount(1);

                        // The switch is turned back on whenever the stored count is below the
                        // current limit, so a raised backend limit re-enables an ad that was
                        // switched off under a lower one. For example, 2 closes with the limit
                        // raised from 2 to 4 gives true again.
                        if (roomInfo.CloseCount < iRoomCount)
                        {
                            roomInfo.Switch = true;
                        }

                        switchState = roomInfo.Switch;
                    }
                }
                else
                {
                    // App-wide mode compares the section's own count with limit key 0, and CurDate
                    // is not checked here. A stale day is reset only by ReadAdvertiseConfig at
                    // startup or by the change helpers on the next close.
                    AdvertiseItemInfo topBannerAdvertise = _localAdvertiseConfig.TopBannerAdvertise;
                    int iTotalCount = GetFrequencyCount(0);
                    //未达到总频控次数
                    if (topBannerAdvertise.CloseCount < iTotalCount)
                    {
                        topBannerAdvertise.Switch = true;
                    }

                    switchState = topBannerAdvertise.Switch;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "GetBannerAdSwitch Exception: " + ex.Message + ", pid=" + pid, 2);
            }
            return switchState;
        }

        /// <summary>
        /// 是否显示悬浮球广告
        /// </summary>
        /// <returns></returns>
        private bool GetXfqAdSwitch(string pid)
        {
            // Makes the same decision as GetBannerAdSwitch, applied to the floating-ball section
            // and ad type 0.
            bool switchState = true;
            try
            {
                //广告处于频控范围内，则按直播间处理
                if (IsRoomFrequencyRangeAd(0))
                {
                    Dictionary<string, AdvertiseRoomInfo> xfqRoomInfoMap = _localAdvertiseConfig.XfqAdvertise.RoomAdCloseInfoMap;
                    if (xfqRoomInfoMap != null && xfqRoomInfoMap.ContainsKey(pid))
                    {
                        AdvertiseRoomInfo roomInfo = xfqRoomInfoMap[pid];

                        //当广告处于频控范围内，有针对频控直播间的一个独立策略，读取该策略值
                        int iRoomCount = GetFrequencyCount(1);

                        if (roomInfo.CloseCount < iRoomCount)
                        {
                            roomInfo.Switch = true;
                        }
                        switchState = roomInfo.Switch;
                    }
                }
                else
                {
                    //悬浮球广告
                    AdvertiseItemInfo xfqAdvertise = _localAdvertiseConfig.XfqAdvertise;
                    int iTotalCount = GetFrequencyCount(0);
                    //未达到总频控次数
                    if (xfqAdvertise.CloseCount < iTotalCount)
                    {
                        xfqAdvertise.Switch = true;
                    }
                    switchState = xfqAdvertise.Switch;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "GetXfqAdSwitch Exception: " + ex.Message + ", pid=" + pid, 2);
            }
            return switchState;
        }

        /// <summary>
        /// 【OCC】直播状态变更通知，数据处理
        /// </summary>
        /// <param name="cfg">数据结构</param>
        public void SetData(Dictionary<string, object> cfg)
        {
            // Entry point for ad scenarios, where the dictionary key selects the branch. A
            // BeginLiving entry, keyed by the type's full name, runs the room flow with frequency
            // checks. The QueryAd_OutRoom, QueryAd_Video, QueryAd_Offline and QueryAd_Reward keys
            // each start their own request. Only the first matching key in that order is handled.
            try
            {
                //开播状态下
                if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    // The value has to be a JceStruct that WupHelper can convert. A null result
                    // ends the room flow without a request.
                    BeginLiving rsp = WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as JceStruct);
                    if (rsp == null)
                    {
                        LogUtils.Error("Advertise", "rsp == null", 2);
                        return;
                    }

                    // The room id is kept so OnQueryAdRsp can stamp it onto every parsed ad item.
                    // That includes items from later video or reward responses, which do not set
                    // it themselves.
                    _lPid = rsp.lPid;

                    //是否开启Banner广告的开关（频控）
                    bool bBannerSwitch = GetBannerAdSwitch(rsp.lPid.ToString());
                    //是否开启悬浮球广告的开关（频控）
                    bool bXfqSwitch = GetXfqAdSwitch(rsp.lPid.ToString());
                    //若所有广告在此时都不可展示，则不进行任何广告的数据请求
                    if ((!bBannerSwitch || !_bChatViewTopSwitch) && (!bXfqSwitch || !_bFloatingBallSwitch))
                        return;

                    // The request is skipped only when neither ad can show, each ad being blocked
                    // either by its frequency result or by its backend switch. Example: the banner
                    // is closed out for the room while the floating ball is allowed, with both
                    // backend switches on. That gives BannerSwitch false and XfqSwitch true, and
                    // the request still asks for both slots. OnQueryAdRsp attaches these values to
                    // the result.
                    _advertiseSwitch.XfqSwitch = bXfqSwitch && _bFloatingBallSwitch;
                    _advertiseSwitch.BannerSwitch = bBannerSwitch && _bChatViewTopSwitch;

                    //埋点数据主播信息，直播间信息
                    SetPresenter(rsp.sPNick, rsp.lPid.ToString());
                    // Presenter and content are replaced with new objects, and QueryAd reads them
                    // when it builds the request.
                    SetContent(rsp.iGameId.ToString(), rsp.sGameName, rsp.sLiveDesc);

                    //请求广告内容
                    QueryAd();
                }
                else if (cfg.ContainsKey("QueryAd_OutRoom"))
                {
                    //如果用户已经主动关闭App端所有广告，则不需要再请求广告
                    if (_bUserCloseTitleAd && _bUserCloseNaviAd && _bUserCloseSearchAd)
                        return;

                    ////////////// 首页轮播banner
                    //App顶部条广告还未过期
                    int iTotalCount = GetFrequencyCount(0);

                    // All three out-of-room sections are checked against the app-wide limit (key
                    // 0). A section whose count is below it is switched back on, as in
                    // GetBannerAdSwitch.
                    if (_localAdvertiseConfig.TitleAdvertise.CloseCount < iTotalCount)
                    {
                        _localAdvertiseConfig.TitleAdvertise.Switch = true;
                    }

                    //App导航栏广告还未过期
                    if (_localAdvertiseConfig.NaviAdvertise.CloseCount < iTotalCount)
                    {
                        _localAdvertiseConfig.NaviAdvertise.Switch = true;
                    }

                    //App搜索面板广告还未过期
                    if (_localAdvertiseConfig.SearchAdvertise.CloseCount < iTotalCount)
                    {
                        _localAdvertiseConfig.SearchAdvertise.Switch = true;
                    }

                    //若所有广告在此时都不可展示，则不进行任何广告的数据请求
                    if ((!_localAdvertiseConfig.TitleAdvertise.Switch || !_bTitleSwitch) &&
                        (!_localAdvertiseConfig.NaviAdvertise.Switch || !_bNaviSwitch) &&
                        (!_localAdvertiseConfig.SearchAdvertise.Switch || !_bSearchSwitch))
                        return;

                    // A slot is sent as enabled only when the user has not closed it in this
                    // process, its frequency switch is on and its backend switch is on. Example:
                    // the title closed by the user and navigation untouched gives TitleSwitch
                    // false and NaviSwitch true. The request still covers all three slots.
                    _advertiseSwitch.TitleSwitch = !_bUserCloseTitleAd && _localAdvertiseConfig.TitleAdvertise.Switch && _bTitleSwitch;
                    _advertiseSwitch.NaviSwitch = !_bUserCloseNaviAd && _localAdvertiseConfig.NaviAdvertise.Switch && _bNaviSwitch;
                    _advertiseSwitch.SearchSwitch = !_bUserCloseSearchAd && _localAdvertiseConfig.SearchAdvertise.Switch && _bSearchSwitch;

                    //请求广告内容
                    QueryAd_OutRoom();
                }
                else if (cfg.ContainsKey("QueryAd_Video"))
                {
                    //请求广告内容
                    QueryAd_Video();
                }
                else if (cfg.ContainsKey("QueryAd_Offline"))
                {
                    // The value is unboxed with a cast to long, so it must have been stored as a
                    // long. A boxed int throws InvalidCastException here; the catch below logs it
                    // and no request is sent.
                    _lPid = (long)cfg["QueryAd_Offline"];
                    //请求广告内容
                    QueryAd_Offline();
                }
                else if (cfg.ContainsKey("QueryAd_Reward"))
                {
                    //请求广告内容
                    QueryAd_Reward();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SetData Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 设置主播信息
        /// </summary>
        private void SetPresenter(string tempNick, string tempUid)
        {
            // A new object replaces the field instead of changing the old one. An AdReq already
            // built with the previous presenter keeps its values.
            AdxServer.Presenter tempPresenter = new AdxServer.Presenter();
            tempPresenter.nick = tempNick;
            tempPresenter.uid = tempUid;
            _presenter = tempPresenter;
        }

        /// <summary>
        /// 设置Env字段数据，后期ADX服务这里可能会变更种类
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetMapEnv()
        {
            // A new dictionary is built on each call, so each request owns its env. QueryAd_Video
            // builds its own env with only queryPlatform and does not call this.
            Dictionary<string, string> env = new Dictionary<string, string>()
            {
                { "queryPlatform", "8" }, //App
                { "innerSecondQuery", "0" }, //不走二次命中逻辑，暂时处理：直播间端进来，需要落地页逻辑立即生效（由于落地页有缓存）
            };
            return env;
        }

        /// <summary>
        /// 设置直播间信息
        /// </summary>
        private void SetContent(string tempGameId, string tempGameName, string tempTitle)
        {
            // As in SetPresenter, a new object replaces the previous content rather than changing
            // it.
            AdxServer.Content tempContent = new AdxServer.Content();
            tempContent.gameId = tempGameId;
            tempContent.gameName = tempGameName;
            tempContent.title = tempTitle;
            _content = tempContent;
        }

        /// <summary>
        /// 请求广告内容
        /// </summary>
        private void QueryAd()
        {
            // Room request for two slots, the floating ball and the chat banner, each asking for
            // one ad via slotCnt. The Imp ids follow the same numbering as the ad types in
            // ChangeAdvertiseConfig and the report methods. The request carries the presenter and
            // content set by SetData, a new random rid and the device id.
            try
            {
                //场景id
                List<AdxServer.Imp> lstImps = new List<AdxServer.Imp>();
                AdxServer.Imp imp1 = new AdxServer.Imp() { id = 0, slotCnt = 1, slotCode = "2022pcxfq" };
                AdxServer.Imp imp2 = new AdxServer.Imp() { id = 1, slotCnt = 1, slotCode = "2022pcbanner" };
                lstImps.Add(imp1);
                lstImps.Add(imp2);

                Dictionary<string, string> env = GetMapEnv();

                //设备
                AdxServer.PCWebDevice device = new AdxServer.PCWebDevice()
                {
                    deviceId = Utils.GetDeviceID(),
                    type = 8, //App
                };

                //请求
                AdxServer.AdReq adReq = new AdxServer.AdReq()
                {
                    rid = Guid.NewGuid().ToString(),
                    imps = lstImps,
                    content = _content,
                    presenter = _presenter,
                    userId = FXService.Instance.UserId(true),
                    env = env,
                    pcWebDevice = device,
                };

                // All five query methods share OnQueryAdRsp as their callback. reqContext carries
                // the AdReqType back to it, so a response can be matched to its request kind.
                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(adReq, "adui", "queryAd"),
                    OnCallRsp = OnQueryAdRsp,
                    reqContext = AdReqType.Room
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "QueryAd Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 请求广告内容 - 离开直播间后请求的广告（顶部条广告、搜索面板广告、导航栏侧边广告）
        /// </summary>
        private void QueryAd_OutRoom()
        {
            // Out-of-room request for the title, search and navigation slots. Unlike QueryAd it
            // sets no presenter or content.
            try
            {
                //场景id
                List<AdxServer.Imp> lstImps = new List<AdxServer.Imp>();
                AdxServer.Imp imp1 = new AdxServer.Imp() { id = 2, slotCnt = 1, slotCode = "2022pcdhbanner" }; //App顶部条广告
                AdxServer.Imp imp2 = new AdxServer.Imp() { id = 3, slotCnt = 1, slotCode = "2022pcssbanner" }; //App搜索广告
                AdxServer.Imp imp3 = new AdxServer.Imp() { id = 4, slotCnt = 1, slotCode = "2022pcdbbanner" }; //App导航栏广告
                lstImps.Add(imp1);
                lstImps.Add(imp2);
                lstImps.Add(imp3);

                Dictionary<string, string> env = GetMapEnv();

                //设备
                AdxServer.PCWebDevice device = new AdxServer.PCWebDevice()
                {
                    deviceId = Utils.GetDeviceID(),
                    type = 8, //App
                };

                //请求
                AdxServer.AdReq adReq = new AdxServer.AdReq()
                {
                    rid = Guid.NewGuid().ToString(),
                    imps = lstImps,
                    userId = FXService.Instance.UserId(true),
                    env = env,
                    pcWebDevice = device,
                };

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(adReq, "adui", "queryAd"),
                    OnCallRsp = OnQueryAdRsp,
                    reqContext = AdReqType.OutRoom
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "QueryAd_OutRoom Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 请求广告内容 - 播放器暂停广告
        /// </summary>
        private void QueryAd_Video()
        {
            // Pause-ad request for the single slot with id 5. Its env holds only queryPlatform, so
            // innerSecondQuery is not sent on this request.
            try
            {
                //场景id
                List<AdxServer.Imp> lstImps = new List<AdxServer.Imp>();
                AdxServer.Imp imp1 = new AdxServer.Imp() { id = 5, slotCnt = 1, slotCode = "2019bbxjlsp" }; //App暂停广告
                lstImps.Add(imp1);

                //设备
                AdxServer.PCWebDevice device = new AdxServer.PCWebDevice()
                {
                    deviceId = Utils.GetDeviceID(),
                    type = 8, //App
                };

                Dictionary<string, string> env = new Dictionary<string, string>();
                env.Add("queryPlatform", "8");

                //请求
                AdxServer.AdReq adReq = new AdxServer.AdReq()
                {
                    rid = Guid.NewGuid().ToString(),
                    imps = lstImps,
                    userId = FXService.Instance.UserId(true),
                    env = env,
                    pcWebDevice = device,
                };

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(adReq, "adui", "queryAd"),
                    OnCallRsp = OnQueryAdRsp,
                    reqContext = AdReqType.Video
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "QueryAd_Video Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 请求广告内容 - 离线广告
        /// </summary>
        private void QueryAd_Offline()
        {
            // Offline request for slot id 7. The room id that SetData stored just before this call
            // is not put in the request; it is only stamped onto the parsed items in OnQueryAdRsp.
            try
            {
                //场景id
                List<AdxServer.Imp> lstImps = new List<AdxServer.Imp>();
                AdxServer.Imp imp1 = new AdxServer.Imp() { id = 7, slotCnt = 1, slotCode = "2022hyxbsp" }; //App离线广告
                lstImps.Add(imp1);

                //设备
                AdxServer.PCWebDevice device = new AdxServer.PCWebDevice()
                {
                    deviceId = Utils.GetDeviceID(),
                    type = 8, //App
                };

                Dictionary<string, string> env = GetMapEnv();

                //请求
                AdxServer.AdReq adReq = new AdxServer.AdReq()
                {
                    rid = Guid.NewGuid().ToString(),
                    imps = lstImps,
                    userId = FXService.Instance.UserId(true),
                    env = env,
                    pcWebDevice = device,
                };

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(adReq, "adui", "queryAd"),
                    OnCallRsp = OnQueryAdRsp,
                    reqContext = AdReqType.Offline
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "QueryAd_Offline Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 请求广告内容 - 成就墙激励广告
        /// </summary>
        private void QueryAd_Reward()
        {
            // Reward request for slot id 6, built the same way as the offline request and using
            // the shared env.
            try
            {
                //场景id
                List<AdxServer.Imp> lstImps = new List<AdxServer.Imp>(); 
                AdxServer.Imp imp1 = new AdxServer.Imp() { id = 6, slotCnt = 1, slotCode = "xxx" }; //App激励广告
                lstImps.Add(imp1);

                //设备
                AdxServer.PCWebDevice device = new AdxServer.PCWebDevice()
                {
                    deviceId = Utils.GetDeviceID(),
                    type = 8, //App
                };

                Dictionary<string, string> env = GetMapEnv();

                //请求
                AdxServer.AdReq adReq = new AdxServer.AdReq()
                {
                    rid = Guid.NewGuid().ToString(),
                    imps = lstImps,
                    userId = FXService.Instance.UserId(true),
                    env = env,
                    pcWebDevice = device,
                };

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(adReq, "adui", "queryAd"),
                    OnCallRsp = OnQueryAdRsp,
                    reqContext = AdReqType.Reward
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "QueryAd_Reward Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 广告请求数据返回
        /// </summary>
        /// <param name="obj">返回数据结构</param>
        private void OnQueryAdRsp(TafRsp obj)
        {
            // The result map is created before the try, so the finally block can post it on every
            // path. After a failed call or a bad response the receiver still gets a message, with
            // an empty map.
            Dictionary<int, AdvertiseInfo> dicAdvertiseInfo = new Dictionary<int, AdvertiseInfo>();
            try
            {
                // Checks run in order: transport failure or empty packet, then an undecodable
                // packet, a non-zero retCode, a service code other than 200, and finally a missing
                // data list. Each check logs and leaves the map empty.
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    string sError = String.Format("obj.iSuccess:{0}, obj.rspPack == null:{1}", obj.iSuccess, obj.rspPack == null);
                    LogUtils.Error("Advertise", sError, 2);
                    return;
                }

                AdxServer.AdRsp rsp = WupHelper.PacketToResp<AdxServer.AdRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogUtils.Log("Advertise", "OnQueryAdRsp: rsp == null", 2);
                    return;
                }

                if (obj.retCode != 0)
                {
                    LogUtils.Log("Advertise", String.Format("OnQueryAdRsp fail, obj.retCode:{0}", obj.retCode), 2);
                    return;
                }

                if (rsp.code != 200)
                {
                    string sError = String.Format("OnQueryAdRsp: rsp.code = {0}, rsp.message = {1}", rsp.code, rsp.message);
                    LogUtils.Error("Advertise", sError, 2);
                    return;
                }
                if (rsp.data == null)
                {
                    LogUtils.Error("Advertise", "OnQueryAdRsp fail, rsp.data is null.", 2);
                    return;
                }

                //广告人群包内的数据
                foreach (AdxServer.SlotAd v in rsp.data)
                {
                    // Each returned slot becomes one AdvertiseInfo, keyed in the result by the
                    // slot's id.
                    AdvertiseInfo adsItem = new AdvertiseInfo();
                    adsItem.Id = v.id;
                    adsItem.ShowType = v.showType;
                    adsItem.Seq = v.seq;
                    // A slot with no ads is still added below, with an empty ad map.
                    if (v.ads == null)
                    {
                        LogUtils.Error("Advertise", String.Format("v.ads is null, v.id:{0}", v.id), 2);
                    }
                    else
                    {
                        //广告视频列表
                        foreach (AdxServer.Ad ad in v.ads)
                        {
                            AdvertiseItem adItem = new AdvertiseItem();
                            adItem.Id = ad.id;
                            adItem.ImageUrl = ad.imageUrl;
                            adItem.Title = ad.title;
                            adItem.IconUrl = ad.iconUrl;
                            adItem.Description = ad.description;
                            adItem.VideoUrl = ad.videoUrl;
                            adItem.Brand = ad.brand;
                            adItem.VideoDuration = ad.videoDuration;
                            adItem.ActionTxt = ad.actionTxt;
                            adItem.TransferVideoUrl = ad.transferVideoUrl; //透传数据，播放埋点时ams返回
                            adItem.FirstFrameUrl = ad.firstFrameUrl;
                            // This is _lPid when the response arrives, which is the last room id
                            // set by SetData. It is not necessarily the one that was current when
                            // the request was sent.
                            adItem.lPid = _lPid;

                            //场景化广告下的描述文案
                            if (ad.element != null)
                            {
                                adItem.ElementDescription = ad.element.description;
                            }

                            //广告sdkext数据处理
                            SdkConfigHandle(ad.sdkConf, adItem);

                            // SdkConfigHandle has already filled the click fields and cached the
                            // third-party URLs under the ad id. When an ad id repeats within a
                            // slot, the last one is kept.
                            if (!adsItem.MapAdvertiseInfo.ContainsKey(ad.id))
                            {
                                adsItem.MapAdvertiseInfo.Add(ad.id, adItem);
                            }
                            else
                            {
                                adsItem.MapAdvertiseInfo[ad.id] = adItem;
                            }
                        }
                    }

                    // When a slot id repeats across the response, the last slot is kept as well.
                    if (!dicAdvertiseInfo.ContainsKey(v.id))
                    {
                        dicAdvertiseInfo.Add(v.id, adsItem);
                    }
                    else
                    {
                        dicAdvertiseInfo[v.id] = adsItem;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "OnQueryAdRsp Exception: " + ex.Message, 2);
            }
            finally
            {
                // The result is posted whether parsing succeeded, returned early or failed
                // partway. A partial parse posts the slots finished before the exception.
                AdvertiseJce info = new AdvertiseJce();
                info.MapAllAdvertiseInfo = dicAdvertiseInfo;
                // The request type stored in reqContext is copied into the message as an int.
                info.AdReqType = (int)obj.reqContext;

                //房间内广告请求 && 离开直播间后请求的广告（顶部条广告、搜索面板广告、导航栏侧边广告）经过频控判断下发
                if (IsNeedFrequency(info.AdReqType))
                {
                    // The switch object is the one SetData filled before sending the room or
                    // out-of-room request.
                    info.Switch = _advertiseSwitch;
                }
                MsgService.PostMsg(info);
            }
        }

        /// <summary>
        /// 是否需要频控判断
        /// </summary>
        /// <returns></returns>
        private bool IsNeedFrequency(int adReqType)
        {
            //房间内广告请求 || 离开直播间后请求的广告（顶部条广告、搜索面板广告、导航栏侧边广告）经过频控判断下发
            if (adReqType == 0 || adReqType == 1)
            {
                // Request types 0 and 1 get the frequency switch, and every other type is posted
                // without it.
                return true;
            }
            return false;
        }

        /// <summary>
        /// sdkExt数据处理
        /// </summary>
        /// <param name="sdkConf"></param>
        /// <param name="adItem"></param>
        private void SdkConfigHandle(string sdkConf, AdvertiseItem adItem)
        {
            try
            {
                // An ad needs a non-empty sdkConf and an id, because the third-party URLs are
                // cached under the id. Without them the ad keeps no click data and nothing is
                // cached.
                if (String.IsNullOrEmpty(sdkConf) || adItem == null || String.IsNullOrWhiteSpace(adItem.Id))
                {
                    LogUtils.Error("Advertise", "SdkConfigHandle handle fail, sdkConf is null, adItem is null.", 2);
                    return;
                }

                // The cast to JObject throws if the text is valid JSON but not an object, and the
                // deserializer throws on invalid text. Either way the catch logs it, and the item
                // is left without click data.
                JObject jsObj = (JObject)JsonConvert.DeserializeObject(sdkConf);
                if (jsObj == null)
                {
                    LogUtils.Error("Advertise", "SdkConfigHandle handle fail, jsObj is null, adItem.Id:" + adItem.Id, 2);
                    return;
                }

                //互动方式
                int.TryParse(jsObj.GetValue("interactionType")?.ToString(), out int iInteractionType);
                // A missing or non-numeric interactionType leaves TryParse's output at 0.
                adItem.InteractionType = iInteractionType;

                //落地页URL
                adItem.LandingUrl = jsObj.GetValue("landingUrl")?.ToString();

                //点击透传数据
                adItem.Se = jsObj.GetValue("e")?.ToString();
                // A missing e value is only logged. The ad item is still kept and posted.
                if (String.IsNullOrWhiteSpace(adItem.Se))
                {
                    LogUtils.Error("Advertise", "SdkConfigHandle handle fail, adItem.Se is null, adItem.Id:" + adItem.Id, 2);
                }

                //监测上报链接列表
                Dictionary<int, List<string>> mapThirdUrl = new Dictionary<int, List<string>>();

                //曝光上报列表
                JToken jsToken = jsObj.GetValue("impressionUri");
                // These track type numbers match the TrackType cases in OnBusRecvMsg: 1
                // impression, 2 click, 5 play.
                ThirdSdkCheckConfigHandle(1, jsToken, ref mapThirdUrl);

                //点击上报列表
                jsToken = jsObj.GetValue("clickUri");
                ThirdSdkCheckConfigHandle(2, jsToken, ref mapThirdUrl);

                //播放上报列表
                jsToken = jsObj.GetValue("playUrl");
                AmsThirdSdkCheckConfigHandle(5, jsToken, ref mapThirdUrl);

                //曝光上报列表
                jsToken = jsObj.GetValue("impressionUrl");
                // Order matters here. impressionUrl and destUrl are read after impressionUri and
                // clickUri and write to the same keys 1 and 2. When both forms yield URLs, the
                // later list replaces the earlier one rather than merging. For example, one
                // impressionUri entry and two impressionUrl entries leave key 1 holding the two
                // impressionUrl entries.
                AmsThirdSdkCheckConfigHandle(1, jsToken, ref mapThirdUrl);

                //点击上报列表
                jsToken = jsObj.GetValue("destUrl");
                AmsThirdSdkCheckConfigHandle(2, jsToken, ref mapThirdUrl);

                //多维度缓存广告三方上报URL
                if (mapThirdUrl != null && mapThirdUrl.Count > 0)
                {
                    // The lock guards the shared cache against OnBusRecvMsg, which reads it under
                    // the same lock. The whole per-type map for this ad id is replaced, so URLs
                    // from an earlier response for the same id are dropped. An ad with no URLs of
                    // any type leaves an earlier entry in place.
                    lock (_mapThirdUri)
                    {
                        if (_mapThirdUri.ContainsKey(adItem.Id))
                        {
                            _mapThirdUri[adItem.Id] = mapThirdUrl;
                        }
                        else
                        {
                            _mapThirdUri.Add(adItem.Id, mapThirdUrl);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SdkConfigHandle Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 广告第三方监测链接处理
        /// </summary>
        /// <param name="iTrackType">监测类型</param>
        /// <param name="jsToken">json数组对象</param>
        /// <param name="mapThirdUrl">监测链接列表</param>
        private void ThirdSdkCheckConfigHandle(int iTrackType, JToken jsToken, ref Dictionary<int, List<string>> mapThirdUrl)
        {
            try
            {
                if (jsToken == null)
                    return;

                List<string> lstUrl = null;

                // Each element is expected to be an object with url and an optional type. Entries
                // with type 0 or no type are kept, and click-typed (1) ones for the click list. A
                // missing or non-numeric type parses as 0.
                foreach (JToken item in jsToken)
                {
                    // Each element is turned back into text and parsed again as its own JObject.
                    // An element that is not a JSON object makes this throw, and the catch then
                    // drops every URL gathered so far for this track type.
                    JObject jsTokenItem = (JObject)JsonConvert.DeserializeObject(item.ToString());
                    if (jsTokenItem != null)
                    {
                        //若没有type字段，则是type为0的广告监测链接
                        int.TryParse(jsTokenItem.GetValue("type")?.ToString(), out int iCheckType);
                        // Traced with entries typed 0, 1 and 2: with iTrackType 1 only the first
                        // is kept, and with iTrackType 2 the first two are kept.
                        if (iCheckType == 0 || (iCheckType == 1 && iTrackType == 2))
                        {
                            string sCheckUrl = jsTokenItem.GetValue("url")?.ToString();
                            if (!String.IsNullOrEmpty(sCheckUrl))
                            {
                                if (lstUrl == null)
                                    lstUrl = new List<string>();

                                lstUrl.Add(sCheckUrl);
                            }
                        }
                    }
                }

                // The list stays null when nothing passed, so the map gets no key for this type
                // rather than an empty list. Otherwise the list replaces any existing one for the
                // key.
                if (lstUrl != null)
                {
                    if (mapThirdUrl.ContainsKey(iTrackType))
                    {
                        mapThirdUrl[iTrackType] = lstUrl;
                    }
                    else
                    {
                        mapThirdUrl.Add(iTrackType, lstUrl);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "ThirdSdkCheckConfigHandle Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// AMS广告第三方监测链接处理
        /// </summary>
        /// <param name="iTrackType">监测类型</param>
        /// <param name="jsToken">播放json数据</param>
        /// <param name="mapThirdUrl">监测链接列表</param>
        private void AmsThirdSdkCheckConfigHandle(int iTrackType, JToken jsToken, ref Dictionary<int, List<string>> mapThirdUrl)
        {
            try
            {
                if (jsToken == null)
                    return;

                List<string> lstUrl = null;

                foreach (JToken item in jsToken)
                {
                    // Unlike ThirdSdkCheckConfigHandle, each element is taken as a raw URL string
                    // with no type filter. Empty entries are skipped.
                    string sCheckUrl = item.ToString();
                    if (String.IsNullOrEmpty(sCheckUrl))
                        continue;

                    if (lstUrl == null)
                        lstUrl = new List<string>();

                    lstUrl.Add(sCheckUrl);
                }

                if (lstUrl != null)
                {
                    if (mapThirdUrl.ContainsKey(iTrackType))
                    {
                        mapThirdUrl[iTrackType] = lstUrl;
                    }
                    else
                    {
                        mapThirdUrl.Add(iTrackType, lstUrl);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "ThirdSdkCheckConfigHandle Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 后台APP配置回调处理
        /// </summary>
        /// <param name="cfg"></param>
        private void HandleAppServerConfig(AppServerCfg cfg)
        {
            try
            {
                // Two independent keys can appear in a push: AdvertiseConfigJson holds the on/off
                // switches and AdvertiseExtraConfigJson holds the frequency limits. A key that is
                // absent leaves the earlier values untouched.
                if (cfg.dictAllCfg == null)
                    return;
                //广告灰度开关数据处理
                if (cfg.dictAllCfg.ContainsKey("AdvertiseConfigJson"))
                {
                    string sAppConfig = cfg.dictAllCfg["AdvertiseConfigJson"];
                    // An empty switch config returns from the whole method, so any
                    // AdvertiseExtraConfigJson in the same push is skipped as well.
                    if (String.IsNullOrEmpty(sAppConfig))
                        return;

                    // System.Text.Json yields JsonElement values for object, and their ToString
                    // gives the raw text, so both 1 and "1" parse. A true, a fraction or any other
                    // text leaves the parsed value at 0.
                    Dictionary<string, Object> appCfgDict = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, Object>>(sAppConfig);
                    if (appCfgDict.ContainsKey("iFloatingBallSwitch"))
                    {
                        int.TryParse(appCfgDict["iFloatingBallSwitch"].ToString(), out int iFloatingBallSwitch);
                        // Any value above 0 turns the switch on, and 0, a negative number or an
                        // unparsable value turns it off. For example, 2 gives true and "off" gives
                        // false.
                        _bFloatingBallSwitch = iFloatingBallSwitch > 0 ? true : false;
                    }

                    //是否展示聊天室banner广告，后台灰度开关
                    if (appCfgDict.ContainsKey("iChatViewTopSwitch"))
                    {
                        int.TryParse(appCfgDict["iChatViewTopSwitch"].ToString(), out int iChatViewTopSwitch);
                        _bChatViewTopSwitch = iChatViewTopSwitch > 0 ? true : false;
                    }

                    //是否展示App顶部条广告，后台灰度开关
                    if (appCfgDict.ContainsKey("iTitleSwitch"))
                    {
                        int.TryParse(appCfgDict["iTitleSwitch"].ToString(), out int iTitleSwitch);
                        _bTitleSwitch = iTitleSwitch > 0 ? true : false;
                    }

                    //是否展示App导航栏广告，后台灰度开关
                    if (appCfgDict.ContainsKey("iNaviSwitch"))
                    {
                        int.TryParse(appCfgDict["iNaviSwitch"].ToString(), out int iNaviSwitch);
                        _bNaviSwitch = iNaviSwitch > 0 ? true : false;
                    }

                    //是否展示App搜索面板广告，后台灰度开关
                    if (appCfgDict.ContainsKey("iSearchSwitch"))
                    {
                        int.TryParse(appCfgDict["iSearchSwitch"].ToString(), out int iSearchSwitch);
                        _bSearchSwitch = iSearchSwitch > 0 ? true : false;
                    }

                    LogUtils.Log("Advertise", String.Format("广告灰度开关: _bFloatingBallSwitch:{0}, _bChatViewTopSwitch:{1},", _bFloatingBallSwitch, _bChatViewTopSwitch)
                        + String.Format("_bTitleSwitch:{0}, _bNaviSwitch:{1}, _bSearchSwitch:{2}", _bTitleSwitch, _bNaviSwitch, _bSearchSwitch), 2);
                }
                //广告频控配置数据处理
                if (cfg.dictAllCfg.ContainsKey("AdvertiseExtraConfigJson"))
                {
                    string sAppConfig = cfg.dictAllCfg["AdvertiseExtraConfigJson"];
                    if (String.IsNullOrEmpty(sAppConfig))
                        return;

                    Dictionary<string, Object> appCfgDict = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, Object>>(sAppConfig);

                    //总频控
                    int iPlatformCount = 0;
                    // Each limit defaults to 0 when it is missing or unparsable, and
                    // GetFrequencyCount then reads 0 as 1.
                    if (appCfgDict.ContainsKey("PlatformCount"))
                    {
                        int.TryParse(appCfgDict["PlatformCount"].ToString(), out iPlatformCount);
                    }
                    //频控直播间
                    int iLiveRoomCount = 0;
                    if (appCfgDict.ContainsKey("LiveRoomCount"))
                    {
                        int.TryParse(appCfgDict["LiveRoomCount"].ToString(), out iLiveRoomCount);
                    }
                    //直播间白名单
                    int iLiveRoomCfgType = 0;
                    if (appCfgDict.ContainsKey("LiveRoomCfgType"))
                    {
                        int.TryParse(appCfgDict["LiveRoomCfgType"].ToString(), out iLiveRoomCfgType);
                    }

                    // Each push replaces the earlier limits and range list.
                    _frequencyMap[0] = iPlatformCount;
                    _frequencyMap[1] = iLiveRoomCount;

                    //命中列表
                    _frequencyRangeList.Clear();
                    // Only LiveRoomCfgType 2 moves the floating ball (0) and chat banner (1) to
                    // per-room counting. Any other value leaves the list empty, and every type
                    // counts app-wide.
                    if (iLiveRoomCfgType == 2)
                    {
                        _frequencyRangeList.Add(0);
                        _frequencyRangeList.Add(1);
                    }

                    //运营灰度开关是否开启广告本地配置
                    bool bLocalCfgSwitch = false;
                    if (appCfgDict.ContainsKey("LocalCfgSwitch"))
                    {
                        int.TryParse(appCfgDict["LocalCfgSwitch"].ToString(), out int iCfgSwitch);
                        // Only exactly 1 turns the local switch on; 2 or any other value counts as
                        // off.
                        bLocalCfgSwitch = iCfgSwitch == 1 ? true : false;
                    }
                    // This runs only after the limits and the range list are stored.
                    AdvertiseConfigHandle(bLocalCfgSwitch);

                    LogUtils.Log("Advertise", String.Format("广告频控配置: iPlatformCount:{0}, iLiveRoomCount:{1}, iLiveRoomCfgType:{2}, bLocalCfgSwitch:{3}",
                        iPlatformCount, iLiveRoomCount, iLiveRoomCfgType, bLocalCfgSwitch), 2);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "HandleAppServerConfig Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 广告配置处理
        /// </summary>
        /// <param name="appServerSwitch">后台配置开关:true-开，false-关</param>
        private void AdvertiseConfigHandle(bool appServerSwitch)
        {
            try
            {
                // The result depends on whether this fixed file exists on the machine. If it does,
                // a GlobalAdSwitch message is posted with IsShow set to the opposite of the
                // backend switch, so LocalCfgSwitch 1 gives IsShow false. If it does not, nothing
                // is posted and the other switches alone decide.
                bool bFileExists = File.Exists(@"C:\ZenterixAd.ini");
                //后台开，广告关闭，否则，则按照广告入口开关走
                if (bFileExists)
                {
                    MsgService.PostMsg(new GlobalAdSwitch() { IsShow = !appServerSwitch });
                }

                LogUtils.Log("Advertise", String.Format("AdvertiseConfigHandle finish, configExists:{0}, appServerSwitch:{1}", bFileExists, appServerSwitch), 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "ReadAdvertiseConfig Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 处理互动广告上报、App端后台配置广告
        /// </summary>
        private void OnBusRecvMsg(JceStruct jce, IMsgBus bus)
        {
            try
            {
                // Messages are told apart by comparing full type names as strings. A type other
                // than the two handled here is ignored.
                if (jce.GetType().ToString() == typeof(AdvertiseTrackNotice).ToString())
                {
                    AdvertiseTrackNotice rsp = WupHelper.JceToResp<AdvertiseTrackNotice>(jce);
                    if (rsp == null)
                        return;

                    // A negative ShowType ends handling before any report or close counting.
                    if (rsp.ShowType < 0)
                        return;

                    //加速排查问题
                    if (String.IsNullOrWhiteSpace(rsp.Se))
                    {
                        LogUtils.Error("Advertise", String.Format("track exception, e param is empty! rsp.Id:{0}, rsp.ShowType:{1}, rsp.TrackType:{2}",
                            rsp.Id, rsp.ShowType, rsp.TrackType), 2);
                    }

                    // The client env, holding ad id, uid and guid, is built once and shared by
                    // whichever ad_report call the track type selects. A track type outside 1 to 5
                    // sends no ad_report call but still reaches the third-party URLs below.
                    Dictionary<string, string> localEnv = GetLocalEnv(rsp.Id);

                    //广告监测上报请求数据
                    switch (rsp.TrackType)
                    {
                        //曝光上报（互动创意广告的AMS监测）
                        case 1:
                            ImpressionTrack(rsp.Se, localEnv);
                            break;
                        //点击上报（互动创意广告的AMS监测）
                        case 2:
                            // ClickTrack sends nothing when LandingUrl is blank, but the analytics
                            // click event is still reported.
                            ClickTrack(rsp.Se, rsp.LandingUrl, localEnv);
                            ReportEventWithPropParamClick(rsp);
                            break;
                        //关闭上报（互动创意广告的AMS监测）
                        case 3:
                            // A close is reported first, then counted against the frequency limit
                            // for its ShowType, which also saves the config file, and then the
                            // analytics event is sent. The room key written here is AnchorUid,
                            // while SetData reads the per-room record by the BeginLiving lPid as
                            // text. Both must name the room with the same value for per-room
                            // limits to take effect.
                            CloseTrack(rsp.Se, rsp.CloseNeedEnv, localEnv);
                            ChangeAdvertiseConfig(rsp.ShowType, rsp.AnchorUid);
                            ReportEventWithPropParamClose(rsp);
                            break;
                        //落地页展示上报（互动创意广告的AMS监测）
                        case 4:
                            LandingImpression(rsp.Se, localEnv);
                            break;
                        //播放上报（互动创意广告的AMS监测）
                        case 5:
                            PlayTrack(rsp.Se, rsp.AdPlayInfo, localEnv);
                            break;
                    }

                    //媒体/厂商监测（从审核层下发的广告结构体拿监测数据）
                    List<string> lstUri = null;
                    // The URL list is copied while the lock is held, so the GET requests below run
                    // without blocking SdkConfigHandle from updating the cache.
                    lock (_mapThirdUri)
                    {
                        if (_mapThirdUri.ContainsKey(rsp.Id))
                        {
                            Dictionary<int, List<string>> mapThirdUrl = _mapThirdUri[rsp.Id];
                            if (mapThirdUrl.ContainsKey(rsp.TrackType))
                            {
                                lstUri = new List<string>(mapThirdUrl[rsp.TrackType]);
                            }
                        }
                    }
                    if (lstUri != null)
                    {
                        foreach (string item in lstUri)
                        {
                            string url = item;
                            // Ids starting with ams- get the URL-encoded PlayAmsJson appended as a
                            // video parameter when it is present, and are sent unchanged when it
                            // is not. All other ids go through HandleThirdUrl, which may return an
                            // empty string that GetRequest then drops.
                            if (rsp.Id.StartsWith("ams-") && !String.IsNullOrWhiteSpace(rsp.PlayAmsJson))
                            {
                                string encodeStr = System.Web.HttpUtility.UrlEncode(rsp.PlayAmsJson);
                                url = item + "&video=" + encodeStr;
                            }
                            else if (!rsp.Id.StartsWith("ams-"))
                            {
                                url = HandleThirdUrl(item);
                            }
                            // Each GET runs synchronously in this call with a 4000 ms timeout. A
                            // list of three slow URLs can therefore hold the handler for about 12
                            // seconds.
                            GetRequest(url);
                        }
                    }

                    LogUtils.Log("Advertise", String.Format("商业广告上报：rsp.Id：{0}, rsp.TrackType={1}, rsp.LandingUrl={2}, rsp.ShowType={3}",
                        rsp.Id, rsp.TrackType, rsp.LandingUrl, rsp.ShowType), 2);
                }
                else if (jce.GetType().ToString() == typeof(AppServerCfg).ToString())
                {
                    //处理后台下发广告配置
                    AppServerCfg rsp = WupHelper.JceToResp<AppServerCfg>(jce);
                    // The converted config goes straight to HandleAppServerConfig. A null result
                    // throws there, and its catch logs it.
                    HandleAppServerConfig(rsp);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "OnBusRecvMsg Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 获取上报客户端环境数据
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetLocalEnv(string id)
        {
            // UserId(true) is called once for each field, so uid and guid both come from the login
            // state at report time.
            string sUid = FXService.Instance.UserId(true).lUid.ToString();
            string sGuid = FXService.Instance.UserId(true).sGuid;

            Dictionary<string, string> env = new Dictionary<string, string>()
            {
                { "adId", id },
                { "uid", sUid },
                { "guid", sGuid }
            };
            return env;
        }

        /// <summary>
        /// 解析处理第三方链接
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        private string HandleThirdUrl(string sUrl)
        {
            string strCheckResult = "";
            try
            {
                if (String.IsNullOrEmpty(sUrl))
                    return strCheckResult;

                // A malformed URL becomes an empty string, which GetRequest ignores, so that URL
                // is not requested.
                if (!Uri.IsWellFormedUriString(sUrl, UriKind.RelativeOrAbsolute))
                    return strCheckResult;

                strCheckResult = sUrl;

                if (sUrl.Contains("__TS__"))
                {
                    DateTime dt = DateTime.Now;
                    string sTime = dt.Ticks.ToString();
                    // Each __TS__ placeholder becomes DateTime.Now.Ticks. That is the count of
                    // 100-nanosecond intervals since year 1 in local time, an 18-digit number
                    // today, not Unix time.
                    strCheckResult = strCheckResult.Replace("__TS__", sTime); //时间戳替换
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "HandleThirdUrl Exception: " + ex.Message, 2);
            }
            return strCheckResult;
        }

        /// <summary>
        /// 带WebToken处理
        /// </summary>
        /// <returns></returns>
        private string UrlWebTokenHandle(string sUrl)
        {
            // Returns the URL unchanged unless the user is logged in and its query has
            // checkLogin=1; in that case LoginService builds the URL with a web token. A relative
            // URL makes new Uri throw, and the catch then returns the input unchanged.
            string strCheckResult = sUrl;
            try
            {
                if (!FXService.Instance.bLogined)
                    return strCheckResult;

                var uri = new Uri(sUrl);
                NameValueCollection param = HttpUtility.ParseQueryString(uri.Query);

                if (param.Count <= 0 || param["checkLogin"] == null)
                    return strCheckResult;

                //带上webtoken
                if (param["checkLogin"] == "1")
                {
                    strCheckResult = LoginService.Instance.GetWebTokenUri(sUrl);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "UrlWebTokenHandle Exception: " + ex.Message, 2);
            }

            return strCheckResult;
        }

        /// <summary>
        /// 曝光上报
        /// </summary>
        /// <param name="se">互动创意广告上报数据</param>
        /// <param name="env">客户端环境信息</param>
        public void ImpressionTrack(string se, Dictionary<string, string> env)
        {
            try
            {
                // The ad_report calls share one shape: a TrackReq holding the notice's e value,
                // the user agent from the login state and the client env. It is packed for the
                // named function and answered by OnTrackRsp.
                AdTrackServer.TrackReq tracReq = new AdTrackServer.TrackReq()
                {
                    e = se,
                    ua = FXService.Instance.UserId(true).sZenteRixUA,
                    localEnv = env,
                };

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tracReq, "ad_report", "impression"),
                    OnCallRsp = OnTrackRsp,
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "ImpressionTrack Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 落地页展示上报
        /// </summary>
        private void LandingImpression(string se, Dictionary<string, string> env)
        {
            try
            {
                // Same as ImpressionTrack, but sent to the landingImpression function.
                AdTrackServer.TrackReq tracReq = new AdTrackServer.TrackReq()
                {
                    e = se,
                    ua = FXService.Instance.UserId(true).sZenteRixUA,
                    localEnv = env,
                };

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tracReq, "ad_report", "landingImpression"),
                    OnCallRsp = OnTrackRsp,
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "LandingImpression Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 关闭上报
        /// </summary>
        /// <param name="se">互动创意广告上报数据</param>
        /// <param name="state">是否需要使用透传上报</param>
        /// <param name="env">客户端环境信息</param>
        private void CloseTrack(string se, bool state, Dictionary<string, string> env)
        {
            try
            {
                AdTrackServer.TrackReq tracReq = new AdTrackServer.TrackReq()
                {
                    e = se,
                    ua = FXService.Instance.UserId(true).sZenteRixUA,
                    localEnv = env,
                };

                // When the notice asks for it, a server env with quit set to 2 is added next to
                // the client env. Without it the close report carries only localEnv.
                if (state)
                {
                    Dictionary<string, string> env_ = new Dictionary<string, string>()
                    {
                        { "quit", "2" }, //关闭
                    };
                    tracReq.env = env_;
                }

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(tracReq, "ad_report", "close"),
                    OnCallRsp = OnTrackRsp,
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "CloseTrack Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 点击上报
        /// </summary>
        /// <param name="se">互动创意广告上报数据</param>
        /// <param name="url">落地页的URL</param>
        /// <param name="env">客户端环境信息</param>
        public void ClickTrack(string se, string url, Dictionary<string, string> env)
        {
            try
            {
                // No click report is sent without a landing page URL.
                if (String.IsNullOrWhiteSpace(url))
                    return;

                AdTrackServer.ClickReq req = new AdTrackServer.ClickReq()
                {
                    track = new AdTrackServer.TrackReq()
                    {
                        e = se,
                        ua = FXService.Instance.UserId(true).sZenteRixUA,
                        localEnv = env
                    },
                    landingUrl = url
                };

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(req, "ad_report", "click"),
                    OnCallRsp = OnTrackRsp,
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "ClickTrack Exception: " + ex.Message, 2);
            }
        }

        /// <summary>
        /// 【无消耗计费】服务器侧广告日志上报
        /// </summary>
        public void LogTrack()
        {
            try
            {
                // An empty LogReq is sent to the wupui servant, and nothing in the request comes
                // from an ad.
                AdTrackServer.LogReq req = new AdTrackServer.LogReq();

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "log"),
                    OnCallRsp = OnTrackRsp,
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message, 2);
            }
        }

        /// <summary>
        /// 广告播放进度上报
        /// </summary>
        public void PlayTrack(string se, PlayInfo info, Dictionary<string, string> env)
        {
            try
            {
                if (info == null)
                {
                    LogUtils.Error("Advertise", "播放上报参数为空,info==null", 2);
                    return;
                }

                // The server env marks the play report with playVersion 1, while env supplies the
                // client fields. The PlayInfo values go into the short request fields.
                Dictionary<string, string> nenv = new Dictionary<string, string>()
                {
                    { "playVersion", "1" }
                };

                AdTrackServer.TrackReq tracReq = new AdTrackServer.TrackReq()
                {
                    e = se,
                    ua = FXService.Instance.UserId(true).sZenteRixUA,
                    env = nenv,
                    localEnv = env,
                };

                AdTrackServer.PlayReq req = new AdTrackServer.PlayReq()
                {
                    track = tracReq,
                    p = info.CurrentProgress, //广告总进度
                    a = info.Voice, //是否静音
                    d = info.PlayProgress, //广告播放进度
                    bf = info.Frame, //卡顿指标
                };

                LogUtils.Log("Advertise", String.Format("商业广告上报：info.CurrentProgress={0}, info.Voice={1}, info.PlayProgress={2}, info.Frame={3}",
                    info.CurrentProgress, info.Voice, info.PlayProgress, info.Frame), 2);

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(req, "ad_report", "play"),
                    OnCallRsp = OnTrackRsp,
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message, 2);
            }
        }

        /// <summary>
        /// 【转化】转化上报
        /// </summary>
        public void ConversionTrack()
        {
            try
            {
                // An empty ConversionReq is sent to the wupui servant, in the same way as
                // LogTrack.
                AdTrackServer.ConversionReq req = new AdTrackServer.ConversionReq();

                TafReq tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "conversion"),
                    OnCallRsp = OnTrackRsp,
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message, 2);
            }
        }

        /// <summary>
        /// 广告上报请求数据返回
        /// </summary>
        /// <param name="obj">返回数据结构</param>
        private void OnTrackRsp(TafRsp obj)
        {
            try
            {
                // Only logs the outcome; nothing in this class reads the track response.
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    string sError = String.Format("obj.iSuccess:{0}, obj.rspPack == null:{1}", obj.iSuccess, obj.rspPack == null);
                    LogUtils.Error("Advertise", sError, 2);
                    return;
                }

                AdTrackServer.TrackRsp rsp = WupHelper.PacketToResp<AdTrackServer.TrackRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogUtils.Log("Advertise", "rsp == null", 2);
                    return;
                }

                // An error is logged only when retCode is 0 and the service code is not 200. A
                // non-zero retCode with any code reaches the success log line, which shows both
                // values.
                if (obj.retCode == 0 && rsp.code != 200)
                {
                    string sError = String.Format("rsp.code = {0}, rsp.message = {1}", rsp.code, rsp.message);
                    LogUtils.Error("Advertise", sError, 2);
                    return;
                }

                LogUtils.Log("Advertise", String.Format("Impression Success: obj.retCode = {0}, rsp.code = {1}", obj.retCode, rsp.code), 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message, 2);
            }
        }

        /// <summary>
        /// GET请求
        /// </summary>
        /// <param name="sUrl"></param>
        private void GetRequest(string sUrl)
        {
            try
            {
                //只处理http协议开头的上报数据
                if (String.IsNullOrEmpty(sUrl) || !sUrl.StartsWith("http") || !Uri.IsWellFormedUriString(sUrl, UriKind.RelativeOrAbsolute))
                    return;

                // Only well-formed URLs starting with http, which includes https, reach this
                // point.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl);
                request.AllowWriteStreamBuffering = false;
                request.Timeout = 4000;
                request.Method = "GET";
                // GetResponse blocks until the server answers or the 4000 ms timeout passes. A
                // timeout or network error throws and is logged by the catch.
                HttpWebResponse rps = (HttpWebResponse)request.GetResponse();
                using (Stream stream = rps.GetResponseStream())
                {
                    if (stream == null)
                        return;

                    StreamReader sr = new StreamReader(stream);
                    string sBody = sr.ReadToEnd();
                    stream.Close();
                    sr.Close();

                    // Status codes are grouped by hundreds: 204 gives 2 and is accepted quietly,
                    // while 302 gives 3 and is logged with the body.
                    int iCode = (int)rps.StatusCode;
                    //非2XX状态码
                    if (iCode / 100 != 2)
                    {
                        LogUtils.Error("Advertise", "VideoMgr do GetRequest url:" + sUrl + ", status code: " + iCode + " msg:" + sBody, 2);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message, 2);
            }
        }

        /// <summary>
        /// 是否需要埋点上报
        /// </summary>
        /// <returns></returns>
        private bool IsNeedReportEventWithPropParam(int showType)
        {
            // True for ShowType 0 through 4, the floating ball, the chat banner and the three
            // out-of-room banners. Other types get no analytics event.
            if (showType == 0 || showType == 1 || showType == 2 || showType == 4 || showType == 3)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 互动广告关闭埋点上报
        /// </summary>
        /// <param name="rsp"></param>
        private void ReportEventWithPropParamClose(AdvertiseTrackNotice rsp)
        {
            if (rsp == null)
                return;

            if (!IsNeedReportEventWithPropParam(rsp.ShowType))
                return;

            // Every event carries the same five keys, and mode is window whatever the ad type.
            List<Tuple<string, string>> kvParam = new List<Tuple<string, string>>();
            kvParam.Add(new Tuple<string, string>("anchor_uid", rsp.AnchorUid)); //主播ID
            kvParam.Add(new Tuple<string, string>("game_id", rsp.GameId)); //游戏ID
            kvParam.Add(new Tuple<string, string>("room_id", rsp.RoomId)); //直播间ID
            kvParam.Add(new Tuple<string, string>("ad_id", rsp.Id)); //广告ID
            kvParam.Add(new Tuple<string, string>("mode", "window")); //播放模式：悬浮窗
            // ShowType 0 reports under the unit ad close event with the live-room page label.
            // Types 1 to 4 go under the banner close event: 1 with the live-room page and chat
            // banner label, and 2, 3 and 4 with the general page and their own banner labels.
            if (rsp.ShowType == 0)
            {
                WelriTo.ReportEventWithPropParam("click/unit_ad_close", "", kvParam, "直播间", "悬浮球广告");
            }
            else
            {
                string sPageName = "";
                string sPosName = "";
                if (rsp.ShowType == 1)
                {
                    sPageName = "直播间";
                    sPosName = "公屏banner广告";
                }
                else if (rsp.ShowType == 2)
                {
                    sPageName = "通用页面";
                    sPosName = "导航栏顶部banner广告";
                }
                else if (rsp.ShowType == 3)
                {
                    sPageName = "通用页面";
                    sPosName = "搜索面板banner广告";
                }
                else if (rsp.ShowType == 4)
                {
                    sPageName = "通用页面";
                    sPosName = "导航栏左侧banner广告";
                }
                WelriTo.ReportEventWithPropParam("click/banner_ad_close", "", kvParam, sPageName, sPosName);
            }
        }

        /// <summary>
        /// 互动广告点击埋点上报
        /// </summary>
        /// <param name="rsp"></param>
        private void ReportEventWithPropParamClick(AdvertiseTrackNotice rsp)
        {
            // Mirrors ReportEventWithPropParamClose, with the click event names and the same page
            // and position labels for each ShowType.
            if (rsp == null)
                return;

            if (!IsNeedReportEventWithPropParam(rsp.ShowType))
                return;

            List<Tuple<string, string>> kvParam = new List<Tuple<string, string>>();
            kvParam.Add(new Tuple<string, string>("anchor_uid", rsp.AnchorUid)); //主播ID
            kvParam.Add(new Tuple<string, string>("game_id", rsp.GameId)); //游戏ID
            kvParam.Add(new Tuple<string, string>("room_id", rsp.RoomId)); //直播间ID
            kvParam.Add(new Tuple<string, string>("ad_id", rsp.Id)); //广告ID
            kvParam.Add(new Tuple<string, string>("mode", "window")); //播放模式：悬浮窗
            if (rsp.ShowType == 0)
            {
                WelriTo.ReportEventWithPropParam("click/unit_ad", "", kvParam, "直播间", "悬浮球广告");
            }
            else
            {
                string sPageName = "";
                string sPosName = "";
                if (rsp.ShowType == 1)
                {
                    sPageName = "直播间";
                    sPosName = "公屏banner广告";
                }
                else if (rsp.ShowType == 2)
                {
                    sPageName = "通用页面";
                    sPosName = "导航栏顶部banner广告";
                }
                else if (rsp.ShowType == 3)
                {
                    sPageName = "通用页面";
                    sPosName = "搜索面板banner广告";
                }
                else if (rsp.ShowType == 4)
                {
                    sPageName = "通用页面";
                    sPosName = "导航栏左侧banner广告";
                }
                WelriTo.ReportEventWithPropParam("click/banner_ad", "", kvParam, sPageName, sPosName);
            }
        }
    }
}
