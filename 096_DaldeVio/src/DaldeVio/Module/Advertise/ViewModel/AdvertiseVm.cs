/*
 * Runs the ad flow when the user switches rooms. SetAdvertise copies the room into one shared
 * AdvReq. It then picks a pre-roll, offline or banner request from the live state, and each
 * request is serialized and handed to a lazily loaded ad plugin. Replies arrive on a message bus
 * that Init subscribes to. They are dispatched by type name, matched against the pending trace id
 * kept in the offline or pre-roll info object, and reported onward as JSON through Web2Helper.
 * Pre-roll requests are gated by cached black/white lists and by a server frequency config plus a
 * daily show count, each cache stored on disk as Base64 Jce text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using DaldeVio.Module.Advertise.Model;
using DaldeVio.Web2;
using PriviZa;
using PriviZa.Config;
using PriviZa.Req;
using PriviZa.Rsp;
using PriviZa.WXGame;
using VelreNex.WelriVo;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using ELCrossMsg;
using System.Threading.Tasks;
using System.Threading;
using System.Timers;
using Wup;
using ZENTERIX;
using BelvaTra.Log;
using Wup.Jce;
using PresenterServer;

namespace DaldeVio.Module.Advertise.ViewModel
{
    /// <summary>
    /// Shared through Instance. advOfflineInfo and advPreRollInfo double as lock objects. A
    /// non-empty sTraceId on either one marks a request in flight, and its reply must carry the
    /// same trace id to be accepted.
    /// </summary>
    public class AdvertiseVm : ViewModelBase
    {
        /// <summary>
        /// Loaded at most once, on first use by any QueryAd method. The lock stops two threads from
        /// loading the plugin twice. If LoadPlugin yields null the next access tries again, and the
        /// callers' null-conditional SetBusData drops that request.
        /// </summary>
        private IModulePlugin _advPlugin;
        private readonly object _pluginLock = new object();
        private IModulePlugin advPlugin
        {
            get
            {
                lock (_pluginLock)
                {
                    if (_advPlugin == null)
                    {
                        _advPlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                    }
                    return _advPlugin;
                }
            }
        }
        /// <summary>
        /// One request descriptor reused across rooms. SetAdvReq overwrites its fields and every
        /// QueryAd method serializes it at once, so each request carries the room values current
        /// when it is sent. It stays null until the first SetAdvertise.
        /// </summary>
        private AdvReq _advReq;
        /// <summary>
        /// Lock object that serializes AddAdItem and ClearAdList on _AdList.
        /// </summary>
        private object oAdList = new object();
        private List<Web2Helper.AdItem> _AdList = new List<Web2Helper.AdItem>();

        /// <summary>
        /// Returns the live list, not a copy. OnRecvOfflineAdv reads its count and serializes it to
        /// decide when the offline report goes out.
        /// </summary>
        public List<Web2Helper.AdItem> AdList => _AdList;
        /// <summary>
        /// Items added here count toward the two-item threshold that OnRecvOfflineAdv checks before
        /// sending the offline report.
        /// </summary>
        public void AddAdItem(Web2Helper.AdItem item)
        {
            lock (oAdList)
            {
                _AdList.Add(item);
            }
        }

        public void ClearAdList()
        {
            lock (oAdList)
            {
                _AdList.Clear();
            }
        }

        /// <summary>
        /// Cache path for the black/white lists. It stays empty until GetAdvBWList or
        /// SaveExposureIds picks the dev or release file, and LoadExposureIds reads whichever path
        /// was picked last.
        /// </summary>
        string _sAdvBWPath = string.Empty;
        /// <summary>
        /// Minutes a cached black/white list file counts as fresh before GetAdvBWList asks the
        /// server again.
        /// </summary>
        public const int iBWReqInterval = 30;
        /// <summary>
        /// Current black/white lists, replaced as a whole by a server reply or a cache load. While
        /// it is null, GetBWResult lets every room through.
        /// </summary>
        AdvertiseBWLists advertiseBWLists;

        /// <summary>
        /// ReadFrequency2024Config and SaveFrequency2024Config point this at the dev file name in
        /// the dev environment. UpdatePreRollFrequencyDate reads the modification time of whichever
        /// path is current.
        /// </summary>
        string _frequencyConfig2024Path = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\FrequencyConfig2024.config");  // 2024春节活动新的前贴片广告申请频率
        /// <summary>
        /// Read by GetPreRollAdSwitch: once the entry for a type reaches the configured
        /// iReqTimeOutLimitCount, pre-roll requests are refused.
        /// </summary>
        readonly Dictionary<int, int> _timeoutCount = new Dictionary<int, int>();   // 超时次数，以广告类型做区分
        /// <summary>
        /// Persisted state. Its PreRollAdvertise.CloseCount is the per-day show counter that is
        /// compared against the show limit and reset when the day changes.
        /// </summary>
        FrequencyConfig _frequencyConfig2024 = new FrequencyConfig();               // 2024春节新前贴片的频控配置
        /// <summary>
        /// Keyed by ad type cast to int. The constructor guarantees a PreRollReq entry, which
        /// DoPreRollAdvBeginLiving then indexes without checking.
        /// </summary>
        readonly Dictionary<int, Frequency2024Config> _frequencyCfg = new Dictionary<int, Frequency2024Config>();          // 广告配置

        AdvertiseInteractCfg _advertiseInteractCfg = null;
        public static AdvertiseVm Instance => LazyVm.Value;
        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe creation, so concurrent first reads of Instance
        /// build a single object, and building it reads the frequency cache file.
        /// </summary>
        private static readonly Lazy<AdvertiseVm> LazyVm = new Lazy<AdvertiseVm>(() => new AdvertiseVm());
        System.Timers.Timer _locationChangedTimer = null;
        MsgBusImpl msgBus = new MsgBusImpl();
        /// <summary>
        /// Maps a message type's full name to its handler. InitMsgBus also uses it as the
        /// subscription list, so adding an entry here is what makes the bus deliver that type.
        /// </summary>
        Dictionary<string, Action<string, List<byte>>> dictMsgAction;
        private bool bProxyInit;
        internal OfflineAdvInfo advOfflineInfo = new OfflineAdvInfo();                         // Offline数据
        internal PreRollAdvInfo advPreRollInfo = new PreRollAdvInfo();                         // PreRoll数据

        /// <summary>
        /// Last dialog configuration id per ad type, written from reward config replies. It is
        /// concurrent so writes from network callbacks need no extra lock.
        /// </summary>
        public ConcurrentDictionary<EAdvertiseType, string> adTanChuangConfigId { get; set; } = new ConcurrentDictionary<EAdvertiseType, string>();

        /// <summary>
        /// Both steps must be done before the first pre-roll check: the show count comes from disk,
        /// and the default PreRollReq entry exists so later indexing into _frequencyCfg cannot
        /// throw.
        /// </summary>
        public AdvertiseVm()
        {
            ReadFrequency2024Config();       // 读取2024春节新的前贴片广告申请频率本地缓存
            InitPreRollFrequencyCfg();       // 初始化频率配置
        }

        /// <summary>
        /// Clears the pending pre-roll award text when a completion notice matches it, then passes
        /// the notice to the banner model if that model holds an award. Exceptions are logged and
        /// never reach the bus.
        /// </summary>
        public void OnADAwardRspInfo(ADAwardRspInfo info)
        {
            try
            {
                if (info != null)
                {
                    // Only relevant while a pre-roll request is in flight, judged by a non-empty
                    // pre-roll trace id.
                    if (advPreRollInfo.AwardRsp != null && IsPlayingPreRollAdv())
                    {
                        // For this business value the match uses the business alone: any notice
                        // with the same iBusiness clears the award, and task and ad ids are not
                        // compared.
                        if (advPreRollInfo.AwardRsp.iBusiness == 7) // 激励文案任务
                        {
                            if (advPreRollInfo.AwardRsp.iBusiness == info.iBusiness) // 激励任务的完成
                            {
                                LogHelper.AdvLogInfo(EAdvertiseType.PreRollReq, "OnADAwardRspInfo 清理文案 iBusiness=" + advPreRollInfo.AwardRsp.iBusiness);
                                advPreRollInfo.ClearAward();
                            }
                        }
                        else if (advPreRollInfo.AwardRsp.sTraceId == advPreRollInfo.sTraceId
                                 && info.iBusiness == advPreRollInfo.AwardRsp.iBusiness
                                 && info.sTaskId == advPreRollInfo.AwardRsp.TaskId
                                 && info.sAdId == advPreRollInfo.sId) // 完成任务，清理文案
                        {
                            // Reached only when trace id, business, task id and ad id all agree.
                            // For example, a notice for a different ad with the same task id
                            // leaves the text in place.
                            LogHelper.AdvLogInfo(EAdvertiseType.PreRollReq, "OnADAwardRspInfo 清理文案 iBusiness=" + advPreRollInfo.AwardRsp.iBusiness);
                            advPreRollInfo.ClearAward();
                        }
                    }

                    // Forwarded whether or not the pre-roll branch above cleared anything.
                    if (BannerAdvVM.Instance.bannerAdvInfo != null && BannerAdvVM.Instance.bannerAdvInfo.AwardRsp != null)
                    {
                        BannerAdvVM.Instance.bannerAdvInfo.OnADAwardRspInfo(info);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError(EAdvertiseType.None, "OnADAwardRspInfo " + e.ToString());
            }
        }

        /// <summary>
        /// Must run before ad replies can arrive, because InitMsgBus is what subscribes to them.
        /// </summary>
        public void Init()
        {
            InitMsgBus();
        }

        /// <summary>
        /// Null until SetAdvertise has run once.
        /// </summary>
        public AdvReq AdvReqInfo => _advReq;

        /// <summary>
        /// Copies anchor and game details from the room event into the shared request.
        /// SetRewardAdvertise later reads AnchorPid and GameId back from here, so SetAdvertise must
        /// run for a room before its reward request.
        /// </summary>
        private void SetAdvReq(BeginLiving beginLiving)
        {
            try
            {
                if (_advReq == null)
                {
                    _advReq = new AdvReq();
                }

                // Overwrites the fields in place. Requests already serialized keep the old values,
                // and requests built later see the new ones.
                _advReq.AnchorPid = beginLiving.lPid;
                _advReq.AnchorName = beginLiving.sPNick;
                _advReq.GameId = beginLiving.iGameId;
                _advReq.GameName = beginLiving.sGameName;
                _advReq.LiveDesc = beginLiving.sLiveDesc;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Runs on a pool thread so the caller never waits on disk or network. Each call either
        /// refreshes the lists from the server or loads the local cache, never both.
        /// </summary>
        public void GetAdvBWList()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Dev and release runs keep separate cache files, and SaveExposureIds picks
                    // the same way so reads and writes agree.
                    if (FXService.Instance.bDevEnv)
                    {
                        _sAdvBWPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\AdvBWListsDev.config");
                    }
                    else
                    {
                        _sAdvBWPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\AdvBWLists.json");
                    }

                    bool bIsChange = false;
                    if (File.Exists(_sAdvBWPath) == true)
                    {
                        // Freshness is judged by the file's modification time, which
                        // SaveExposureIds renews on each stored server reply. Example: a file
                        // written 45 minutes ago gives TotalMinutes 45 > 30 and a server request;
                        // one written 10 minutes ago is loaded from disk.
                        DateTime oLastUptTime = File.GetLastWriteTime(_sAdvBWPath);
                        var oDiff = DateTime.Now - oLastUptTime;
                        if (oDiff.TotalMinutes > iBWReqInterval)
                        {
                            bIsChange = true;
                        }
                    }
                    else
                    {
                        // No cache file at all always triggers a server request.
                        bIsChange = true;
                    }

                    // 请求黑白名单服务
                    if (bIsChange)
                    {
                        // While this request is outstanding the in-memory lists are left as they
                        // are. At startup with a stale file, GetBWResult therefore sees null and
                        // allows every room until the reply is stored.
                        GetBlackWhiteListReq oReq = new GetBlackWhiteListReq();
                        oReq.tId = FXService.Instance.UserId(true);
                        // Only this one slot code is requested, and OnGetPreRollAdvBWList keeps
                        // only entries under the same code.
                        oReq.vSlotCode = new List<string> { "2024pcqtp" };
                        TafReq tafReq = new TafReq();
                        tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetBlackWhiteListReq>(oReq, "adui", "getBlackWhiteList");
                        // The reply is handled by OnGetPreRollAdvBWList on the network callback.
                        tafReq.OnCallRsp = OnGetPreRollAdvBWList;
                        NetService.Instance.Req(tafReq);
                    }
                    else // 本地黑白名单缓存加载
                    {
                        // A fresh file is loaded instead of requested, so lists survive restarts
                        // without a server call.
                        LoadExposureIds();
                    }
                }
                catch (Exception e)
                {
                    LogUtils.Error("Advertise", $"{e.ToString()}");
                }
            });
        }

        /// <summary>
        /// Turns the server reply into AdvertiseBWLists keyed by the pre-roll ad type, then caches
        /// it. Any transport or return-code failure leaves the previous lists and the cache file
        /// untouched.
        /// </summary>
        private void OnGetPreRollAdvBWList(TafRsp obj)
        {
            try
            {
                // Null, transport failure and a non-zero server code are treated alike and only
                // logged.
                if (obj == null || obj.iSuccess != 0 || obj.retCode != 0)
                {
                    LogUtils.Log("Advertise", "req PreRollAdv BWList error!");
                    return;
                }

                ZENTERIX.GetBlackWhiteListRsp oRsp = WupHelper.PacketToResp<ZENTERIX.GetBlackWhiteListRsp>(obj.rspPack);

                AdvertiseBWLists oAdvBWList = new AdvertiseBWLists();
                oAdvBWList.BwLists = new Dictionary<int, List<AdvBWList>>();
                foreach (var item in oRsp.mpDetail)
                {
                    // Entries for other slot codes are skipped. Each detail is copied into a new
                    // AdvBWList with its own vIds list, so the stored lists hold no collections
                    // taken from the decoded reply.
                    List<AdvBWList> advBWListDetail = new List<AdvBWList>();
                    if ("2024pcqtp" == item.Key)
                    {
                        foreach (var detailitem in item.Value)
                        {
                            AdvBWList advBWList = new AdvBWList();
                            advBWList.iDemision = detailitem.iDemision;
                            advBWList.iType = detailitem.iType;
                            advBWList.vIds = new List<string>();
                            foreach (var vidsitem in detailitem.vIds)
                            {
                                advBWList.vIds.Add(vidsitem);
                            }
                            advBWListDetail.Add(advBWList);
                        }

                        // Stored under the pre-roll type because GetBWResult looks lists up by
                        // EAdvertiseType. A second entry with the same key would make Add throw
                        // and abandon the whole reply through the catch.
                        oAdvBWList.BwLists.Add((int)EAdvertiseType.PreRollReq, advBWListDetail);
                    }
                }

                // A reply without the slot code changes nothing and writes no file. The cache
                // timestamp stays old, so the next GetAdvBWList asks again.
                if (oAdvBWList.BwLists.Count > 0)
                {
                    advertiseBWLists = oAdvBWList;

                    // 黑白名单本地缓存保存
                    SaveExposureIds();
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"{e.ToString()}");
            }
        }
        /// <summary>
        /// Reads the Base64 text written by SaveExposureIds, turns it into bytes and reads them as
        /// Jce. A missing file returns with the lists unchanged, and malformed Base64 or Jce throws
        /// into the catch, which also leaves them unchanged.
        /// </summary>
        public void LoadExposureIds()
        {
            try
            {
                if (File.Exists(_sAdvBWPath) == false)
                {
                    return;
                }

                AdvertiseBWLists advBWLists = new AdvertiseBWLists();
                using (StreamReader reader = File.OpenText(_sAdvBWPath))
                {
                    string sContent = reader.ReadToEnd();
                    // An empty file skips decoding but still replaces the current lists with a
                    // freshly built AdvertiseBWLists that was never read.
                    if (!string.IsNullOrEmpty(sContent))
                    {
                        var readStream = new JceInputStream(Convert.FromBase64String(sContent));
                        advBWLists.ReadFrom(readStream);
                    }

                    advertiseBWLists = advBWLists;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"{e.ToString()}");
            }
        }

        /// <summary>
        /// Writes the current lists as Base64 of their Jce bytes and overwrites the file. The text
        /// format is the same whatever extension the chosen path has. Does nothing while no lists
        /// are set.
        /// </summary>
        public void SaveExposureIds()
        {
            try
            {
                if (advertiseBWLists == null)
                {
                    return;
                }

                // The folder is created first because File.CreateText throws when the directory is
                // missing.
                string BannerFolder = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\");
                if (!Directory.Exists(BannerFolder))
                    Directory.CreateDirectory(BannerFolder);

                // Recomputed here because this method is public and may run without GetAdvBWList
                // having set _sAdvBWPath.
                if (FXService.Instance.bDevEnv)
                {
                    _sAdvBWPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\AdvBWListsDev.config");
                }
                else
                {
                    _sAdvBWPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\AdvBWLists.json");
                }

                AdvertiseBWLists advBWLists = advertiseBWLists;
                JceOutputStream oJce = new JceOutputStream();
                advBWLists.WriteTo(oJce);
                // Base64 turns the binary Jce bytes into plain text, and LoadExposureIds reverses
                // the two steps in the opposite order.
                string streamBase64Str = Convert.ToBase64String(oJce.toByteArray());
                using (StreamWriter writer = File.CreateText(_sAdvBWPath))
                {
                    writer.Write(streamBase64Str);
                    writer.Flush();
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"{e.ToString()}");
            }
        }

        /// <summary>
        /// Splits the lists for one ad type into two groups, pid-dimension entries and
        /// app-dimension entries. The room passes only if neither group rejects it. With no lists
        /// loaded, or on any exception, it returns true, so missing data never blocks ads.
        /// </summary>
        private bool GetBWResult(EAdvertiseType showtype, long pid, int gameid)
        {
            try
            {
                if (advertiseBWLists != null && advertiseBWLists.BwLists != null && advertiseBWLists.BwLists.Count > 0)
                {
                    Dictionary<int, AdvBWList> advBWListsPW = new Dictionary<int, AdvBWList>();
                    Dictionary<int, AdvBWList> advBWListsPB = new Dictionary<int, AdvBWList>();
                    Dictionary<int, List<AdvBWList>> jucItems = advertiseBWLists.BwLists;
                    // When the ad type has no entry both groups stay empty, and each
                    // GetBWTypeResult then returns true.
                    if (jucItems.ContainsKey((int)showtype))
                    {
                        // 新加展示类型重新分组
                        foreach (AdvBWList item in jucItems[(int)showtype])
                        {
                            // Each group is keyed by iType, and entries with any other dimension
                            // are ignored.
                            Dictionary<int, AdvBWList> dicType = null;
                            if (item.iDemision == ((int)Demision.Dm_Pid))
                            {
                                dicType = advBWListsPB;
                            }
                            else if (item.iDemision == ((int)Demision.Dm_Yy_App))
                            {
                                dicType = advBWListsPW;
                            }
                            else
                            {
                                continue;
                            }

                            // A repeated iType is merged by concatenating its ids into the entry
                            // seen first. For example, ids [1] and [2] act as one list [1, 2].
                            if (dicType.ContainsKey(item.iType) == false)
                            {
                                dicType.Add(item.iType, item);
                            }
                            else
                            {
                                dicType[item.iType].vIds = dicType[item.iType].vIds.Concat(item.vIds).ToList();
                            }
                        }
                    }

                    // 命中黑名单返回False/白名单命中找到后返回true
                    bool bPWResult = GetBWTypeResult(advBWListsPW, pid, gameid);
                    // Both groups are always evaluated. Example: the app group passes and the pid
                    // group hits its deny list, so true && false returns false.
                    bool bPBResult = GetBWTypeResult(advBWListsPB, pid, gameid);
                    if (bPWResult && bPBResult)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"[PreRoll] GetBWResult error: {ex.Message}");
            }
            return true;
        }

        /// <summary>
        /// Within one group a Code.Game entry takes precedence and acts as an allow list: the room
        /// passes only if some id matches. Otherwise a Code.Pid entry acts as a deny list, and any
        /// match rejects. With neither entry, or on an exception, the room passes.
        /// </summary>
        private bool GetBWTypeResult(Dictionary<int, AdvBWList> advBWLists, long pid, int gameid)
        {
            try
            {
                // 白名单，命中无限制
                if (advBWLists.ContainsKey((int)Code.Game))
                {
                    AdvBWList advBWList = advBWLists[((int)Code.Game)];
                    foreach (string vid in advBWList.vIds)
                    {
                        if (GetBWDimensionResult(advBWList.iDemision, vid, pid, gameid))
                        {
                            return true;
                        }
                    }
                    // An allow list that matches nothing rejects the room outright, and the deny
                    // entry is then never checked.
                    return false;
                }
                else if (advBWLists.ContainsKey((int)Code.Pid))
                {
                    // 黑名单，命中限制
                    AdvBWList advBWList = advBWLists[((int)Code.Pid)];
                    foreach (string vid in advBWList.vIds)
                    {
                        if (GetBWDimensionResult(advBWList.iDemision, vid, pid, gameid))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"[PreRoll] GetBWTypeResult error: {e.Message}");
            }
            return true;
        }

        /// <summary>
        /// Parses the list id and compares it with the game id when type equals Code.Game, or with
        /// the anchor pid when it equals Code.Pid. Any other type, or an id that is not a valid
        /// long such as "abc", counts as no match. Example: vid "42" with type Code.Game and gameid
        /// 42 gives true.
        /// </summary>
        private bool GetBWDimensionResult(int type, string vid, long pid, int gameid)
        {
            try
            {
                long lvid = -1;
                if (!long.TryParse(vid, out lvid))
                {
                    return false;
                }

                if (type == ((int)Code.Game))
                {
                    if (lvid == gameid)
                    {
                        return true;
                    }
                }
                else if (type == ((int)Code.Pid))
                {
                    if (lvid == pid)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"[PreRoll] GetBWDimensionResult error: {ex.Message}");
            }
            return false;
        }

        // 获取调试值
        public int GetDebugValue(string optionName, int defaultValue = -9999)
        {
            try
            {
                // 通过DLL读配置文件的值，配置文件放到：C:\huyatest1111.test （与开关在同一个目录下）
                return (int)Win32.GetPrivateProfileInt("DebugOption", optionName, defaultValue, "C:\\huyatest1111.test");
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"exception=>{e}");
            }
            return defaultValue;
        }

        // 获取调试内容
        public string GetDebugString(string optionName, string defaultValue = "-9999")
        {
            try
            {
                byte[] lpResult = new byte[255];
                int result = Win32.GetPrivateProfileString("DebugOption", optionName, defaultValue, lpResult, lpResult.Length, "C:\\huyatest1111.test");
                return Encoding.UTF8.GetString(lpResult, 0, result);
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"exception=>{e}");
            }
            return defaultValue;
        }

        // 初始化2024春节前贴片的频率配置
        private void InitPreRollFrequencyCfg()
        {
            try
            {
                int iType = (int)EAdvertiseType.PreRollReq;
                if (!_frequencyCfg.ContainsKey(iType))
                {
                    _frequencyCfg.Add(iType, new Frequency2024Config());
                    _frequencyCfg[iType].cfg = new FrequencyConfigJson();
                    _frequencyCfg[iType].cfg.GameCountInfo = new List<RoomFrequencyCfg>() { new RoomFrequencyCfg() };
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"[AdvertiseVm]InitPreRollFrequencyCfg Exception: {e.Message}");
            }
        }

        // 读取前贴片的频控配置
        private void ReadFrequency2024Config()
        {
            try
            {
                // Only the dev environment switches files; the release path comes from the field
                // initializer.
                if (FXService.Instance.bDevEnv) // 开发环境新的文件
                {
                    _frequencyConfig2024Path = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\FrequencyConfig2024Dev.config");
                }

                if (File.Exists(_frequencyConfig2024Path) == false)
                {
                    return;
                }

                FrequencyConfig frequency = new FrequencyConfig();
                using (StreamReader reader = File.OpenText(_frequencyConfig2024Path))
                {
                    string sContent = reader.ReadToEnd();
                    if (!string.IsNullOrEmpty(sContent))
                    {
                        var readStream = new JceInputStream(Convert.FromBase64String(sContent));
                        frequency.ReadFrom(readStream);
                    }
                    _frequencyConfig2024 = frequency;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"[AdvertiseVm]ReadAdvertiseConfig Exception: {e.Message}");
            }
        }

        // 保存前贴片的频控配置
        private void SaveFrequency2024Config()
        {
            try
            {
                if (_frequencyConfig2024 == null)
                {
                    return;
                }

                string configFolder = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\");
                if (!Directory.Exists(configFolder))
                    Directory.CreateDirectory(configFolder);

                if (FXService.Instance.bDevEnv)
                {
                    _frequencyConfig2024Path = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\FrequencyConfig2024Dev.config");
                }

                FrequencyConfig frequency = _frequencyConfig2024;
                JceOutputStream oJce = new JceOutputStream();
                frequency.WriteTo(oJce);
                string streamBase64Str = Convert.ToBase64String(oJce.toByteArray());
                using (StreamWriter writer = File.CreateText(_frequencyConfig2024Path))
                {
                    writer.Write(streamBase64Str);
                    writer.Flush();
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"[AdvertiseVm]SaveAdvertiseConfig Exception: {e.Message}");
            }
        }

        // 广告曝光的时候
        public void ImpressionChangeAdvertiseConfig(int iType)
        {
            if (iType == ((int)EAdvertiseType.PreRollReq))
            {
                _frequencyConfig2024.PreRollAdvertise.CloseCount++;  // 曝光+1
                SaveFrequency2024Config();
            }
        }

        // 根据日期更新close的值
        private void UpdatePreRollFrequencyDate()
        {
            try
            {
                // 获取文件修改日期
                var LastModified = File.GetLastWriteTime(_frequencyConfig2024Path);
                // A missing file makes File.GetLastWriteTime report a fixed early time rather than
                // throw, so the days differ and the count resets and is written out.
                DateTime now = DateTime.Now;

                if (LastModified.Year != now.Year || LastModified.Month != now.Month || LastModified.Day != now.Day)
                {
                    _frequencyConfig2024.PreRollAdvertise.CloseCount = 0;  // 重置为0
                    SaveFrequency2024Config();
                    return;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"[AdvertiseVm]UpdatePreRollFrequencyDate Exception: {e.Message}");
            }
        }

        // 判断是否展示广告(前贴片)
        private bool GetPreRollAdSwitch(int iGameId)
        {
            if (File.Exists(@"C:\ZenterixPreRollAdvConfig.ini"))
            {
                return true;
            }

            // Runs before the count is read, so the first check of a new day starts from 0.
            UpdatePreRollFrequencyDate();
            bool bShowAd = false;
            try
            {
                int iType = (int)EAdvertiseType.PreRollReq;
                if (_frequencyCfg.ContainsKey(iType))
                {
                    // cfg.cfg and its fields come from the server JSON, or from the placeholder
                    // seeded at construction if no JSON has arrived.
                    Frequency2024Config cfg = _frequencyCfg[iType];
                    if (cfg != null)
                    {
                        // 如果请求超时的次数达到阈值，就在一整天内不再请求了
                        if (_timeoutCount.ContainsKey(iType) && _timeoutCount[iType] >= cfg.cfg.iReqTimeOutLimitCount)
                        {
                            if (FXService.Instance.bDevEnv)
                            {
                                LogUtils.Log("Advertise", $"[AdvertiseVm]前贴片广告：超时次数大于阈值，不请求");
                            }

                            bShowAd = false;
                            return bShowAd;
                        }

                        // 请求间隔时间
                        long now = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
                        // Both sides are whole seconds, and DoPreRollAdvBeginLiving stores
                        // lLastReqAdvTime the same way. Example: last request at 1000, gap 300 and
                        // now 1200 give 1300 > 1200, so requests are refused until second 1300.
                        if (cfg.lLastReqAdvTime + cfg.cfg.iAdvIntervalSeconds > now)
                        {
                            if (FXService.Instance.bDevEnv)
                            {
                                LogUtils.Log("Advertise", $"[AdvertiseVm]前贴片广告：请求间隔时间内，不请求");
                            }

                            bShowAd = false;
                            return bShowAd;
                        }

                        // With the experiment switch on, only experiment membership matters and
                        // the common switch is not consulted. With it off, the common switch must
                        // equal 1.
                        if (cfg.cfg.iExperimentSwitch == 1) // 实验开关打开
                        {
                            if (cfg.bExperience == false)
                            {
                                if (FXService.Instance.bDevEnv)
                                {
                                    LogUtils.Log("Advertise", $"[AdvertiseVm]前贴片广告：开了开关，没命中实验");
                                }

                                bShowAd = false;
                                return bShowAd;
                            }
                        }
                        else if (cfg.cfg.iCommonSwitch != 1) // 实关开关没开，广告开关没开
                        {
                            if (FXService.Instance.bDevEnv)
                            {
                                LogUtils.Log("Advertise", $"[AdvertiseVm]前贴片广告：没开实验，广告开关没开");
                            }

                            bShowAd = false;
                            return bShowAd;
                        }

                        // The count comes from the persisted FrequencyConfig and the limit from
                        // the server config, and a per-game entry in roomCfg overrides the common
                        // limit.
                        int iUserShowCnt = _frequencyConfig2024.PreRollAdvertise.CloseCount;
                        int iMaxShowCount = cfg.cfg.iCommonCount;   // 最大展现限制次数 -1没限制
                        if (cfg.roomCfg.ContainsKey(iGameId))
                        {
                            iMaxShowCount = cfg.roomCfg[iGameId];
                        }

                        // Example: common limit 3, a room entry of 5 for this game and 4 shows so
                        // far give 5 > 4, so the request is allowed. After the fifth show 5 > 5
                        // fails, and requests stop until the daily reset.
                        if (iMaxShowCount > iUserShowCnt || iMaxShowCount == -1) // 小于最大的限制次数或者无限制
                        {
                            if (FXService.Instance.bDevEnv)
                            {
                                LogUtils.Log("Advertise", $"[AdvertiseVm]前贴片广告：允许显示广告，iGameId={iGameId}, 最大限制次数={iMaxShowCount}, 当前显示次数={iUserShowCnt}");
                            }

                            bShowAd = true;
                        }
                        else
                        {
                            if (FXService.Instance.bDevEnv)
                            {
                                LogUtils.Log("Advertise", $"[AdvertiseVm]前贴片广告：允许不显示广告，iGameId={iGameId}, 最大限制次数={iMaxShowCount}, 当前显示次数={iUserShowCnt}");
                            }

                            bShowAd = false;
                        }
                    }
                    else
                    {
                        bShowAd = false;
                    }
                }
                else
                {
                    bShowAd = false;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"[AdvertiseVm]GetBannerAdSwitch Exception: {e.Message}, GameId={iGameId}");
            }

            return bShowAd;
        }

        // 广告配置
        public void AdvertiseServerConfig(AppServerCfg cfg)
        {
            try
            {
                // 读取互推配置
                Dictionary<string, string> dictCfg = cfg.dictAllCfg;
                if (dictCfg == null)
                {
                    return;
                }

                // 互推配置
                if (dictCfg.ContainsKey("AdvertiseInteractCfg"))
                {
                    string content = dictCfg["AdvertiseInteractCfg"];
                    if (string.IsNullOrWhiteSpace(content))
                    {
                        // Empty content is treated as an error and ends the whole update through
                        // the catch.
                        throw new Exception("HandleAppServerConfig Exception: AppServerCfg rsp.dictAllCfg[\"AdvertiseInteractCfg\"] is null");
                    }

                    _advertiseInteractCfg = JsonSerializer.Deserialize<AdvertiseInteractCfg>(content);
                    LogUtils.Log("Advertise", "[AdvertiseVm]Interact config: " + content);
                }

                // 2024新前贴片频控配置
                if (dictCfg.ContainsKey("PreRollAdvConfigJson"))
                {
                    string content = dictCfg["PreRollAdvConfigJson"];
                    // A JSON literal null deserializes to null. cfg then becomes null and the room
                    // and experiment parsing below is skipped.
                    FrequencyConfigJson cfgJson = JsonSerializer.Deserialize<FrequencyConfigJson>(content);
                    int iType = (int)EAdvertiseType.PreRollReq;
                    if (!_frequencyCfg.ContainsKey(iType))
                    {
                        _frequencyCfg.Add(iType, new Frequency2024Config());
                    }
                    // Replaces the whole config object, so fields missing from the JSON fall back
                    // to their defaults rather than to earlier values.
                    _frequencyCfg[iType].cfg = cfgJson;

                    // 解析房间类型展现配置
                    if (cfgJson != null)
                    {
                        // roomCfg is rebuilt from scratch on every update. A repeated iGameid
                        // makes Add throw, which abandons the rest of the update, including the
                        // AdvType section.
                        _frequencyCfg[iType].roomCfg = new Dictionary<int, int>();
                        foreach (RoomFrequencyCfg item in cfgJson.GameCountInfo)
                        {
                            _frequencyCfg[iType].roomCfg.Add(item.iGameid, item.iCount);
                        }

                        // 判断是否命中实验
                        foreach (KeyValuePair<string, string> item in cfg.dictExperiment)
                        {
                            if (item.Key == cfgJson.sExperimentKey && item.Value == cfgJson.sExperimentValue)
                            {
                                _frequencyCfg[iType].bExperience = true;
                                break;
                            }
                        }
                    }

                    LogUtils.Log("Advertise", "[AdvertiseVm]Frequency config: " + content);
                }
                else
                {
                    // Without pre-roll JSON the placeholder entry is ensured, the same way
                    // InitPreRollFrequencyCfg does it. An existing entry, including one from an
                    // earlier server update, is kept.
                    int iType = (int)EAdvertiseType.PreRollReq;
                    if (!_frequencyCfg.ContainsKey(iType))
                    {
                        _frequencyCfg.Add(iType, new Frequency2024Config());
                        _frequencyCfg[iType].cfg = new FrequencyConfigJson();
                        _frequencyCfg[iType].cfg.GameCountInfo = new List<RoomFrequencyCfg>() { new RoomFrequencyCfg() };
                    }
                }

                if (dictCfg.ContainsKey("AdvType"))
                {
                    string content = dictCfg["AdvType"];
                    AdvTypeConfig cfgJson = JsonSerializer.Deserialize<AdvTypeConfig>(content);
                    // Only stored here. DoPreRollAdvBeginLiving maps them onto the test enums when
                    // the next pre-roll is requested, and undefined values fall back to ATest
                    // there.
                    iPreRollTypeSave = cfgJson.iPreRollType;
                    iPreRollTimeTypeSave = cfgJson.iPreRollTimeType;
                    LogHelper.AdvLogInfo(EAdvertiseType.PreRollReq, $"AB测试中，PreRollAdvType: {iPreRollTypeSave}，PreRollTimeType: {iPreRollTimeTypeSave}");
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"[AdvertiseVm]error: " + e.Message);
            }
        }

        // 初始化消息（垫片）
        private void InitMsgBus()
        {
            try
            {
                // Keys are full type names because OnInvokeBusRecv receives the message type name
                // as its uri. Several types share OnTeldaTixAdvMsgAction, which branches on the
                // uri again.
                dictMsgAction = new Dictionary<string, Action<string, List<byte>>>()
                {
                    { typeof(AppServerCfg).ToString(), OnAppServerCfgMsgAction },
                    { typeof(AdvertisePreRollMsg).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdvertiseOfflineMsg).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdvertiseRewardMsg).ToString(), OnTeldaTixAdvMsgAction },
                    { typeof(AdAwardBatchInfo).ToString(), OnTeldaTixAdvMsgAction},
                    { typeof(ADAwardRspInfo).ToString(), OnADAwardRspInfo},
                    { typeof(AdvertiseBannerMsg).ToString(), OnTeldaTixAdvMsgAction},
                    { typeof(AdvertiseXfqMsg).ToString(), OnTeldaTixAdvMsgAction},
                };

                foreach (KeyValuePair<string, Action<string, List<byte>>> item in dictMsgAction)
                {
                    msgBus.Registers.Add(item.Key);
                }

                msgBus.InvokeBusRecv = OnInvokeBusRecv;
                MsgService.Register(msgBus);
            }
            catch (Exception e)
            {
                LogHelper.LogError("InitMsgBus error: " + e.Message);
            }
        }

        /// <summary>
        /// Dispatches by uri. Unknown uris are ignored, and handler exceptions are logged so they
        /// never reach the bus.
        /// </summary>
        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                dictMsgAction.TryGetValue(uri, out Action<string, List<byte>> value);
                if (value != null)
                {
                    value.Invoke(uri, data);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("OnInvokeBusRecv error: " + e.Message);
            }
        }

        /// <summary>
        /// Decodes the Jce payload and passes it to the public overload; a null decode result is
        /// dropped.
        /// </summary>
        private void OnADAwardRspInfo(string uri, List<byte> data)
        {
            try
            {
                ADAwardRspInfo info = WupHelper.ByteToResp<ADAwardRspInfo>(data.ToArray());
                if (info != null)
                {
                    OnADAwardRspInfo(info);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// The banner model gets the config first, then this class applies its own sections. A
        /// decode failure stops both.
        /// </summary>
        private void OnAppServerCfgMsgAction(string uri, List<byte> jce)
        {
            try
            {
                AppServerCfg cfg = WupHelper.ByteToResp<AppServerCfg>(jce.ToArray());
                BannerAdvVM.Instance.HandleAppServerConfig(cfg);
                AdvertiseServerConfig(cfg);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }
        /// <summary>
        /// Decoding and handling run as a task on TaskService.Current, so the bus callback returns
        /// at once. Uris without a branch below, such as the award batch and Xfq types, do nothing
        /// here.
        /// </summary>
        private void OnTeldaTixAdvMsgAction(string uri, List<byte> jce)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    //PreRoll前贴片应答
                    if (uri == typeof(AdvertisePreRollMsg).ToString())
                    {
                        // A null pre-roll decode ends the task here, while the offline branch
                        // passes its result on without this check.
                        var msg = WupHelper.ByteToResp<AdvertisePreRollMsg>(jce.ToArray());
                        if (msg == null)
                        {
                            return;
                        }
                        OnRecvPreRollAdv(msg);
                    }
                    else if (uri == typeof(AdvertiseOfflineMsg).ToString()) // Offline离线广告应答
                    {
                        var msg = WupHelper.ByteToResp<AdvertiseOfflineMsg>(jce.ToArray());
                        OnRecvOfflineAdv(msg);
                    }
                    else if (uri == typeof(AdvertiseRewardMsg).ToString()) // 赏金任务弹窗
                    {
                        var msg = WupHelper.ByteToResp<AdvertiseRewardMsg>(jce.ToArray());
                        // Reward popups are handed to RewardNoticeVM as decoded, without trace
                        // matching in this class.
                        RewardNoticeVM.Instance.PostRewardPopupReq(msg);
                    }
                    else if (uri == typeof(AdvertiseBannerMsg).ToString()) // 里层Banner
                    {
                        // Banner replies are not decoded here. The raw bytes are wrapped with
                        // their type name and ad type and passed to the banner model as they are.
                        var obj = new AdvReqBusData();
                        obj.vData = jce;
                        obj.MsgBusName = typeof(AdvertiseBannerMsg).ToString();
                        obj.ReqAdvType = (int)EAdvertiseType.ChatTopBannerReq;
                        BannerAdvVM.Instance.OnInvokeAdvertiseBusRecv(obj);
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError("OnTeldaTixPreRollAdvMsgAction error: " + e.Message);
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
        }

        // 重置Offline数据
        public void ResetOfflineAdData(bool bLeavingRoom = false)
        {
            try
            {
                lock (advOfflineInfo)
                {
                    if (string.IsNullOrEmpty(advOfflineInfo.sTraceId) && !bLeavingRoom)
                    {
                        return;
                    }

                    advOfflineInfo.lPid = 0;
                    advOfflineInfo.advInfo = null;
                    advOfflineInfo.advMsg = null;

                    advOfflineInfo.sId = "";
                    advOfflineInfo.LandingType = EAdLandingType.EAD_LANDING_TYPE_EXTERNAL;
                    advOfflineInfo.sSlotCode = "";
                    advOfflineInfo.sAdvTraceId = "";
                    advOfflineInfo.sAdenvReqUniqId = "";
                    advOfflineInfo.sTitle = "";
                    advOfflineInfo.sBrand = "";

                    advOfflineInfo.sIconUrl = "";
                    advOfflineInfo.sImageUrl = "";
                    advOfflineInfo.sVideoUrl = "";
                    advOfflineInfo.sLandingUrl = "";
                    advOfflineInfo.sActionTxt = "";
                    advOfflineInfo.iShowRatio = 0;
                    advOfflineInfo.iVideoDuration = 0;
                    advOfflineInfo.iDuration = 0;
                    advOfflineInfo.sTitle = "";
                }
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError(EAdvertiseType.None, "[Offline] ClearOfflineAdData error: " + e.Message);
            }
        }

        /// <summary>
        /// True while a trace id is set, which DoOfflineAdvBeginLiving does just before it sends
        /// its request.
        /// </summary>
        public bool IsPlayingOfflineAdv()
        {
            try
            {
                lock (advOfflineInfo)
                {
                    return !string.IsNullOrEmpty(advOfflineInfo.sTraceId);
                }
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError(EAdvertiseType.None, "[Offline] IsPlayingOfflineAdv error: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Prepares and sends an offline request, only for a room that is not live. It refreshes
        /// rotation rules, remembers the previous live flag, stores the trace id that
        /// OnRecvOfflineAdv will compare against, and sends while still holding the lock.
        /// </summary>
        private void DoOfflineAdvBeginLiving(BeginLiving beginLiving, string sAdvTraceId)
        {
            try
            {
                bool bProxyReqSucc = false;
                bool bIsLiving = beginLiving.iLiving > 0;

                lock (advOfflineInfo)
                {
                    // Offline只有停播才有效
                    if(bIsLiving)
                    {
                        return;
                    }

                    //赋值轮播规则
                    advOfflineInfo.GetOfflineAdvInfo();
                    advOfflineInfo.bOldRoomLiving = advOfflineInfo.bRoomLiving;
                    advOfflineInfo.bRoomLiving = beginLiving.iLiving == 0 ? false : true;
                    advOfflineInfo.sTraceId = sAdvTraceId;
                    advOfflineInfo.lPid = beginLiving.lPid;

                    // A reply handled on another thread waits for this lock, so it sees the trace
                    // id and pid already stored.
                    QueryAd_Offline(sAdvTraceId);
                }

                LogHelper.AdvLogInfo(EAdvertiseType.None, $"[Offline] DetectIsNeedReqOfflineAdv, ret:{bProxyReqSucc}, trace id:{sAdvTraceId}");
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError(EAdvertiseType.None, "[Offline] DetectIsNeedReqOfflineAdv error: " + e.Message);
            }
        }

        /// <summary>
        /// Accepts an offline reply only when its TraceId equals the stored one. A complete reply
        /// fills advOfflineInfo and an incomplete one clears it. Whatever happens, the finally
        /// block builds a report item from the current advOfflineInfo and queues it.
        /// </summary>
        public void OnRecvOfflineAdv(AdvertiseOfflineMsg msg)
        {
            try
            {
                lock (advOfflineInfo)
                {
                    long lTraceId = 0;
                    long.TryParse(msg.TraceId, out lTraceId);

                    // Replies for an earlier room are dropped because each room switch stores a
                    // new trace id. The finally block still runs and queues an item built from the
                    // current state.
                    if (string.IsNullOrEmpty(advOfflineInfo.sTraceId) || advOfflineInfo.sTraceId != msg.TraceId)
                    {
                        LogHelper.AdvLogInfo(EAdvertiseType.OfflineReq, $"[Offline] 广告sTraceId有问题，HandleNoLivingStreamInfo");
                        return;
                    }

                    LogHelper.AdvLogInfo(EAdvertiseType.OfflineReq, "[Offline] recv offline adv msg, cur adv id:" + msg.TraceId);

                    if (msg != null && msg.AdvInfo != null && msg.AdvVideoInfo != null)
                    {
                        advOfflineInfo.eAdvShowType = EAdvertiseType.OfflineReq;

                        advOfflineInfo.advMsg = msg;
                        advOfflineInfo.advInfo = msg.AdvInfo;
                        advOfflineInfo.advVideoInfo = msg.AdvVideoInfo;
                        advOfflineInfo.qrCodeInfo = msg.QrCodeInfo;
                        advOfflineInfo.SoundInfo = msg.SoundInfo;
                        advOfflineInfo.UpdateAdvInfo();

                        LogHelper.AdvLogInfo(EAdvertiseType.OfflineReq, $"[Offline] recv adv, trace id:{msg.TraceId}, adv id:{advOfflineInfo.advInfo.Id}");
                    }
                    else
                    {
                        // The reset is not forced, and it clears here only because the trace id
                        // matched and is therefore set.
                        ResetOfflineAdData();
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError(EAdvertiseType.OfflineReq, "[Offline] OnRecvOfflineAdv error: " + e.Message);
            }
            finally
            {
                try
                {
                    // 上报广告信息
                    JsonSerializerOptions jsonOption = new JsonSerializerOptions
                    {
                        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                    };

                    Web2Helper.AdItem adItem = new Web2Helper.AdItem();
                    if (advOfflineInfo != null)
                    {
                        adItem.sAdId = advOfflineInfo.sId;
                        adItem.iAdType = (int)EAdvertiseType.OfflineReq;
                        adItem.iLandingType = (int)advOfflineInfo.LandingType;
                        adItem.sSlotCode = advOfflineInfo.sSlotCode;
                        adItem.iSlotCnt = 1;
                        adItem.sTraceId = advOfflineInfo.sAdvTraceId;
                        adItem.sRecommendTraceId = "";

                        adItem.sAdenvReqUniqId = advOfflineInfo.sAdenvReqUniqId;
                        if(advOfflineInfo.advInfo != null)
                        {
                            adItem.sAdvUUid = advOfflineInfo.advInfo.AdvUuid;
                            adItem.iAdvPlatform = advOfflineInfo.advInfo.AdPlatform;
                        }
                        adItem.sPlayAmsJson = "";
                        adItem.sTitle = advOfflineInfo.sTitle;
                        adItem.sBrand = advOfflineInfo.sBrand;

                        adItem.sAvatarUrl = advOfflineInfo.sIconUrl;
                        adItem.sImageUrl = advOfflineInfo.sImageUrl;
                        adItem.sVideoUrl = advOfflineInfo.sVideoUrl;
                        adItem.sLandingUrl = advOfflineInfo.sLandingUrl;
                        adItem.sActionText = advOfflineInfo.sActionTxt;
                        adItem.iVideoShowRatio = advOfflineInfo.iShowRatio;
                        adItem.iVideoDuration = advOfflineInfo.iVideoDuration;//播放时长
                        // Integer division; for example 15500 becomes 15.
                        adItem.iShowSec = (advOfflineInfo.iDuration / 1000);//素材必须展示时长
                        adItem.sDescription = advOfflineInfo.sTitle;
                        adItem.sSoundInfo = advOfflineInfo.SoundInfo != null ? JsonSerializer.Serialize<AdvertiseSoundInfo>(advOfflineInfo.SoundInfo, jsonOption) : String.Empty;
                    }

                    AddAdItem(adItem);

                    // Without bNeedOffline the list is sent at once. With it, sending waits until
                    // the list holds at least two items, counting ones added through AddAdItem;
                    // the offline item alone gives a count of 1 and stays queued. After sending,
                    // the list is cleared.
                    if (!bNeedOffline || AdList.Count >= 2)
                    {
                        ELCrossMsg.JsonValueRsp rsp = new ELCrossMsg.JsonValueRsp();
                        rsp.iReqId = msg.iReqId;
                        rsp.sKey = "adoffline";
                        // The whole queued list is serialized in one message, so each item keeps
                        // the order in which it was added.
                        rsp.sValue = JsonSerializer.Serialize<List<Web2Helper.AdItem>>(AdList, jsonOption);
                        Web2Helper.Instance.SendAdvertise(rsp);
                        ClearAdList();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.AdvLogError(EAdvertiseType.OfflineReq, "[Offline] OnRecvOfflineAdv finally error: " + e.ToString());
                }
            }
        }

        // 测试AB的入口参数
        public int iPreRollTypeSave { get; set; }
        // 测试广告倒计时时间
        public int iPreRollTimeTypeSave { get; set; }

        // 重置PreRoll数据
        public void ResetPreRollAdData()
        {
            try
            {
                lock (advPreRollInfo)
                {
                    advPreRollInfo.lPid = 0;
                    advPreRollInfo.advInfo = null;
                    advPreRollInfo.sAdvImageLocalPath = "";

                    advOfflineInfo.sId = "";
                    advOfflineInfo.LandingType = EAdLandingType.EAD_LANDING_TYPE_EXTERNAL;
                    advOfflineInfo.sSlotCode = "";
                    advOfflineInfo.sAdvTraceId = "";
                    advOfflineInfo.sAdenvReqUniqId = "";
                    advOfflineInfo.sTitle = "";
                    advOfflineInfo.sBrand = "";

                    advOfflineInfo.sIconUrl = "";
                    advOfflineInfo.sImageUrl = "";
                    advOfflineInfo.sVideoUrl = "";
                    advOfflineInfo.sLandingUrl = "";
                    advOfflineInfo.sActionTxt = "";
                    advOfflineInfo.iShowRatio = 0;
                    advOfflineInfo.iVideoDuration = 0;
                    advOfflineInfo.iDuration = 0;
                    advOfflineInfo.sTitle = "";

                    advPreRollInfo.ClearData(false);
                }
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError(EAdvertiseType.None, "[PreRoll] ClearPreRollAdData error: " + e.Message);
            }
        }

        /// <summary>
        /// True from the moment DoPreRollAdvBeginLiving stores a trace id until pre-roll state is
        /// cleared.
        /// </summary>
        public bool IsPlayingPreRollAdv()
        {
            try
            {
                lock (advPreRollInfo)
                {
                    return !string.IsNullOrEmpty(advPreRollInfo.sTraceId);
                }
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError(EAdvertiseType.None, "[PreRoll] IsPlayingPreRollAdv error: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when a pre-roll request was actually sent; false tells SetAdvertise to
        /// fall back to a banner. The checks run cheapest first: live state, then the black/white
        /// lists, then frequency under the lock.
        /// </summary>
        private bool DoPreRollAdvBeginLiving(BeginLiving beginLiving, string sAdvTraceId)
        {
            try
            {
                bool bIsLiving = beginLiving.iLiving > 0;
                // 未开播返回
                if (!bIsLiving)
                {
                    return false;
                }

                // 黑白名单命中不展示
                if (GetBWResult(EAdvertiseType.PreRollReq, beginLiving.lPid, beginLiving.iGameId) == false)
                {
                    LogHelper.AdvLogInfo(EAdvertiseType.None, "[PreRoll] DoPreRollAdvBeginLiving, 命中黑白名单，不请求");
                    return false;
                }

                lock (advPreRollInfo)
                {
                    // Checked under the lock, so two room switches cannot both pass the gap check
                    // before either records its request time.
                    if (!GetPreRollAdSwitch(beginLiving.iGameId))  // 判断频控
                    {
                        return false;
                    }

                    // Setting the trace id is what makes IsPlayingPreRollAdv true and lets
                    // OnRecvPreRollAdv accept the reply.
                    advPreRollInfo.sTraceId = sAdvTraceId;
                    advPreRollInfo.lPid = beginLiving.lPid;
                    //请求线上测试的结果
                    if (Enum.IsDefined(typeof(PreRollAdvInfo.TestType), iPreRollTypeSave))
                        advPreRollInfo.eTestType = (PreRollAdvInfo.TestType)iPreRollTypeSave;
                    else
                        advPreRollInfo.eTestType = PreRollAdvInfo.TestType.ATest;

                    //请求线上测试的结果
                    if (Enum.IsDefined(typeof(PreRollAdvInfo.TimeTestType), iPreRollTimeTypeSave))
                        advPreRollInfo.eTimeTestType = (PreRollAdvInfo.TimeTestType)iPreRollTimeTypeSave;
                    else
                        advPreRollInfo.eTimeTestType = PreRollAdvInfo.TimeTestType.ATest;
                    //本地配置优先级更高
                    if (File.Exists("C:\\huyatest1111.test"))
                    {
                        // With the local debug file present, its values win over the server AB
                        // values, and 1 is used when a key is absent.
                        advPreRollInfo.eTestType = (PreRollAdvInfo.TestType)(Instance.GetDebugValue("PreRollTestType", 1));
                        advPreRollInfo.eTimeTestType = (PreRollAdvInfo.TimeTestType)(Instance.GetDebugValue("PreRollTestTimeType", 1));
                    }

                    // 判断频率直接赋值(记录最后请求时间)
                    _frequencyCfg[((int)EAdvertiseType.PreRollReq)].lLastReqAdvTime = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;

                    QueryAd_PreRoll(sAdvTraceId);
                    LogHelper.AdvLogInfo(EAdvertiseType.None, $"[PreRoll] DoPreRollAdvBeginLiving, trace id:{sAdvTraceId}");
                    return true;
                }
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError(EAdvertiseType.None, "[PreRoll] DoPreRollAdvBeginLiving error: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Handles a pre-roll reply for the stored trace id. A complete reply fills advPreRollInfo
        /// and asks for the award task. An empty one clears pre-roll state and asks for a banner
        /// with the same trace id instead. The finally block reports the pre-roll item unless the
        /// banner fallback was taken.
        /// </summary>
        public void OnRecvPreRollAdv(AdvertisePreRollMsg msg)
        {
            // Starts true, so an early return for a mismatched trace still reports an item built
            // from the current state. Only the fallback branch turns it off.
            bool bIsPreRollPostMsg = true;
            try
            {
                lock (advPreRollInfo)
                {
                    if (string.IsNullOrEmpty(advPreRollInfo.sTraceId) || advPreRollInfo.sTraceId != msg.TraceId)
                    {
                        return;
                    }

                    LogHelper.AdvLogInfo(EAdvertiseType.None, $"[PreRoll] recv pre roll adv msg, cur adv id:{msg.TraceId}");

                    if (msg != null && msg.AdvInfo != null && msg.AdvVideoInfo != null)
                    {
                        advPreRollInfo.eAdvShowType = EAdvertiseType.PreRollReq;

                        advPreRollInfo.advInfo = msg.AdvInfo;
                        advPreRollInfo.advVideoInfo = msg.AdvVideoInfo;
                        advPreRollInfo.qrCodeInfo = msg.QrCodeInfo;
                        advPreRollInfo.SoundInfo = msg.SoundInfo;
                        advPreRollInfo.UpdateAdvInfo();
                        // The award task is requested with the accepted trace id, which
                        // OnADAwardRspInfo later compares when a completion notice arrives.
                        advPreRollInfo.AdTaskReqAward(msg.TraceId);

                        LogHelper.AdvLogInfo(EAdvertiseType.PreRollReq, $"[PreRoll] recv adv, trace id:{msg.TraceId}, adv id:{advPreRollInfo.advInfo.Id}");
                    }
                    else
                    {
                        // The fallback uses the string overload, which parses the trace id back to
                        // an int. A value outside int range throws there and is logged without a
                        // banner request.
                        ResetPreRollAdData();
                        // 没有前贴片时改为请求banner广告
                        QueryAd_Banner(msg.TraceId, 1);
                        bIsPreRollPostMsg = false;

                        LogHelper.AdvLogInfo(EAdvertiseType.PreRollReq, $"[PreRoll] ignore adv, id:{msg.TraceId}");
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError(EAdvertiseType.PreRollReq, $"[PreRoll] OnRecvPreRollAdv error: {e.ToString()}");
            }
            finally
            {
                try
                {
                    if (bIsPreRollPostMsg)
                    {
                        JsonSerializerOptions jsonOption = new JsonSerializerOptions
                        {
                            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                        };

                        Web2Helper.AdItem adItem = new Web2Helper.AdItem();
                        if (advPreRollInfo != null)
                        {
                            List<Web2Helper.AdItem> preRollItems = new List<Web2Helper.AdItem>();
                            adItem.sAdId = advPreRollInfo.sId;
                            adItem.iAdType = (int)EAdvertiseType.PreRollReq;
                            adItem.iLandingType = (int)advPreRollInfo.LandingType;
                            adItem.sSlotCode = advPreRollInfo.sSlotCode;
                            adItem.iSlotCnt = 1;
                            adItem.sTraceId = advPreRollInfo.sAdvTraceId;
                            if (advPreRollInfo.advInfo != null)
                            {
                                adItem.sAdvUUid = advPreRollInfo.advInfo.AdvUuid;
                                adItem.iAdvPlatform = advPreRollInfo.advInfo.AdPlatform;
                            }
                            adItem.sRecommendTraceId = "";
                            adItem.sAdenvReqUniqId = advPreRollInfo.sAdenvReqUniqId;
                            adItem.sPlayAmsJson = "";
                            adItem.sTitle = advPreRollInfo.sTitle;
                            adItem.sBrand = advPreRollInfo.sBrand;

                            adItem.sAvatarUrl = advPreRollInfo.sIconUrl;
                            adItem.sImageUrl = advPreRollInfo.sImageUrl;
                            adItem.sVideoUrl = advPreRollInfo.sVideoUrl;
                            adItem.sLandingUrl = advPreRollInfo.sLandingUrl;
                            adItem.sActionText = advPreRollInfo.sActionTxt;
                            adItem.iVideoShowRatio = advPreRollInfo.iShowRatio;
                            //上报素材播放时长不超过广告展示时长
                            if (advPreRollInfo.iVideoDuration > advPreRollInfo.iDuration*1000)
                            {
                                // iDuration is scaled by 1000 before the comparison. Example:
                                // iDuration 15 caps the reported video at 15000, so a video of
                                // 20000 is reported as 15000, while 12000 is kept.
                                adItem.iVideoDuration = advPreRollInfo.iDuration*1000;
                            }
                            else
                            {
                                adItem.iVideoDuration = advPreRollInfo.iVideoDuration;
                            }

                            adItem.iShowSec = (int)advPreRollInfo.lPlayDuration;//素材必须展示时长
                            adItem.sDescription = advPreRollInfo.sTitle;
                            adItem.sSoundInfo = advPreRollInfo.SoundInfo != null ? JsonSerializer.Serialize<AdvertiseSoundInfo>(advPreRollInfo.SoundInfo, jsonOption) : String.Empty;
                            preRollItems.Add(adItem);
                            ELCrossMsg.JsonValueRsp rsp = new ELCrossMsg.JsonValueRsp();
                            rsp.iReqId = msg.iReqId;
                            rsp.sKey = "adpreroll";
                            rsp.sValue = JsonSerializer.Serialize<List<Web2Helper.AdItem>>(preRollItems, jsonOption);
                            // Sent as a one-item list apart from AdList, so pre-roll reports never
                            // wait for other items.
                            Web2Helper.Instance.SendAdvertise(rsp);
                        }
                    }
                }
                catch (Exception e)
                {
                    LogHelper.AdvLogError(EAdvertiseType.PreRollReq, $"[PreRoll] OnRecvPreRollAdv finally error: {e.ToString()}");
                }
            }
        }

        /// <summary>
        /// Set by SetAdvertise for rooms that are not live. OnRecvOfflineAdv then holds its report
        /// until AdList has two items.
        /// </summary>
        public bool bNeedOffline { get; set; } = false;

        /// <summary>
        /// Entry point for a room switch, and ReqId becomes the trace id for every request of this
        /// switch. Live rooms outside the wild source type try a pre-roll and fall back to a
        /// banner. Rooms that are not live request an offline ad and a banner together. Live wild
        /// rooms get only a banner.
        /// </summary>
        public void SetAdvertise(BeginLiving beginLiving, long ReqId)
        {
            try
            {
                string sAdvTraceId = ReqId.ToString();
                SetAdvReq(beginLiving);

                bool bIsLiving = beginLiving.iLiving > 0;
                // 野区频道下的点播
                bool bWildLive = (beginLiving.iSourceType == 10);

                // Reset before any request is sent, so replies for this switch see this room's
                // flag and an empty list.
                bNeedOffline = false;
                ClearAdList();

                if (!bWildLive && bIsLiving)
                {
                    if (!DoPreRollAdvBeginLiving(beginLiving, sAdvTraceId))
                    {
                        // Reached for every refusal: a black/white list hit, the frequency gate or
                        // an exception inside the pre-roll path.
                        QueryAd_Banner(ReqId, 1);
                    }
                }
                else if (!bIsLiving)
                {
                    // Flagged before the offline request is sent, so a fast reply already waits
                    // for the second item.
                    bNeedOffline = true; //没开播 同时需要offline
                    DoOfflineAdvBeginLiving(beginLiving, sAdvTraceId);
                    QueryAd_Banner(ReqId, 1);
                }
                else
                {
                    QueryAd_Banner(ReqId, 1);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }

        /// <summary>
        /// Wild or non-live rooms get an empty reward answer straight away. Live rooms read anchor
        /// and game from _advReq, so SetAdvertise must have run for this room first; before any
        /// such call it is null, and the exception is only logged.
        /// </summary>
        public void SetRewardAdvertise(BeginLiving beginLiving, long ReqId)
        {
            try
            {
                // 判断直播状态
                bool bIsLiving = beginLiving.iLiving > 0;
                bool bWildLive = (beginLiving.iSourceType == 10);

                if (bWildLive || !bIsLiving)
                {
                    RewardNoticeVM.Instance.ReqEmptyRewardAd((int)ReqId);
                }
                else
                {
                    GetRewardAdRoomConfig(ReqId, _advReq.AnchorPid, _advReq.GameId);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }

        /// <summary>
        /// Sends the reward config request. The response handler recovers ReqId from reqContext,
        /// which ends up holding ReqId because the assignment after the initializer replaces pid.
        /// </summary>
        private void GetRewardAdRoomConfig(long ReqId, long pid, int gameId)
        {
            PresenterServer.ConfigReq req = new PresenterServer.ConfigReq()
            {
                presenterId = pid,
                os = (int)EAdvOs.Pc,
                from = 0,
                gameId = gameId,
                userId = FXService.Instance.UserId(true)
            };
            TafReq tafReq = new TafReq()
            {
                reqPack = WupHelper.MakeupPacket<PresenterServer.ConfigReq>(req, "adui", "getRewardAdConfig"),
                OnCallRsp = OnRewardAdRsp,
                reqContext = pid,
            };
            tafReq.reqContext = ReqId;
            NetService.Instance.Req(tafReq);
        }

        /// <summary>
        /// Last reward push settings, rebuilt by OnRewardAdRsp on each successful config reply.
        /// </summary>
        private RtbInstructionInfo _tPushRewardAdv = null;
        public RtbInstructionInfo tPushRewardAdv
        {
            get
            {
                return _tPushRewardAdv;
            }

            set
            {
                _tPushRewardAdv = value;
            }
        }

        /// <summary>
        /// Validates the config reply step by step. Any failure, a missing adStatus or a
        /// non-positive lastTime ends with an empty reward answer from the finally block. Only a
        /// call to QueryAd_Reward skips that answer.
        /// </summary>
        private void OnRewardAdRsp(TafRsp obj)
        {
            bool bIsPostMsg = false;
            try
            {
                // Transport failure and a missing payload are checked before decoding; the server
                // return code is checked only after a successful decode.
                if (obj.iSuccess != 0 ||
                    obj.rspPack == null)
                {
                    string sErrorMessage = $"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}";
                    LogUtils.Error("Advertise", sErrorMessage);
                    return;
                }

                PresenterServer.RewardAdConfigRsp rsp = WupHelper.PacketToResp<PresenterServer.RewardAdConfigRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogUtils.Error("Advertise", "OnRewardAdRsp: rsp == null");
                    return;
                }

                if (obj.retCode != 0)
                {
                    LogUtils.Error("Advertise", $"OnRewardAdRsp fail, obj.retCode:{obj.retCode}");
                    return;
                }

                if (rsp.code != 200)
                {
                    string sErrorMessage = $"OnRewardAdRsp: rsp.code = {rsp.code}, rsp.message = {rsp.message}";
                    LogUtils.Error("Advertise", sErrorMessage);
                    return;
                }

                // Stores the dialog config id for the reward type and replaces any earlier value.
                if(rsp.extra != null && rsp.extra.ContainsKey("adTanChuangConfigId"))
                {
                    if (adTanChuangConfigId.ContainsKey(EAdvertiseType.RewardReq))
                    {
                        adTanChuangConfigId[EAdvertiseType.RewardReq] = rsp.extra["adTanChuangConfigId"];
                    }
                    else
                    {
                        adTanChuangConfigId.TryAdd(EAdvertiseType.RewardReq, rsp.extra["adTanChuangConfigId"]);
                    }

                    LogUtils.Log("Advertise", $"{EAdvertiseType.RewardReq}弹窗key: {rsp.extra["adTanChuangConfigId"]}");
                }

                // 将config保存
                if (rsp.config != null)
                {
                    // The background picture is carried over from the previous settings because it
                    // is not read from the config reply. Everything else is replaced with values
                    // from rsp.config.
                    string sPcWebBgPic = "";
                    if (_tPushRewardAdv != null && _tPushRewardAdv.tIns != null && !string.IsNullOrEmpty(_tPushRewardAdv.tIns.pcWebBgPic))
                    {
                        sPcWebBgPic = _tPushRewardAdv.tIns.pcWebBgPic;
                    }
                    _tPushRewardAdv = new RtbInstructionInfo();
                    _tPushRewardAdv.tIns = new PushRtbInstruction();
                    _tPushRewardAdv.tIns.presenterId = rsp.config.presenterId;
                    _tPushRewardAdv.tIns.closeButtonAppear = rsp.config.closeButtonAppear;
                    _tPushRewardAdv.tIns.maxDuration = rsp.config.maxDuration;
                    _tPushRewardAdv.tIns.videoMaxDuration = rsp.config.videoMaxDuration;
                    _tPushRewardAdv.tIns.pcWebBgPic = sPcWebBgPic;
                }

                // 如果rsp.adStatus为空的情况，说明此次广告类型没有广告位，打空白赏金广告
                if (rsp.adStatus == null)
                {
                    LogUtils.Error("Advertise", "adStatus is null. There is not any Rtb(reward) AD.");
                    return;
                }

                // A positive lastTime is the condition for requesting, and slot count and code
                // come from rsp.config.
                if (rsp.adStatus.lastTime > 0)
                {
                    QueryAd_Reward((long)obj.reqContext, rsp.config.pushSlotCnt, rsp.config.pushSlotCode);
                    bIsPostMsg = true;
                    return;
                }
                else
                {
                    LogUtils.Error("Advertise", "adStatus is not null. But adStatus.lastTime <= 0.");
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"OnRewardAdRsp fail, {e.ToString()}");
            }
            finally
            {
                if (!bIsPostMsg)
                {
                    // reqContext holds a boxed long, so it is unboxed to long before narrowing to
                    // int.
                    RewardNoticeVM.Instance.ReqEmptyRewardAd((int)(long)obj.reqContext);
                }
            }
        }

        /// <summary>
        /// Packs a reward request with the shared room descriptor and hands it to the plugin. The
        /// Unix millisecond timestamp is only logged, to measure delay.
        /// </summary>
        public void QueryAd_Reward(long ReqId, int slotCnt, string slotCode)
        {
            try
            {
                // 计算延迟
                DateTime unixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                long milliseconds = (long)(DateTime.UtcNow - unixStart).TotalMilliseconds;
                LogUtils.Log("Advertise", $"赏金广告延迟：当前请求时间: {milliseconds}");

                AdvReqBusData obj = new AdvReqBusData();
                RewardReq rewardReq = new RewardReq();
                rewardReq.SlotCnt = slotCnt;
                rewardReq.SlotCode = slotCode;
                rewardReq.AdvReqInfo = _advReq;
                rewardReq.Traceid = ReqId.ToString();
                obj.MsgBusName = rewardReq.GetType().ToString();
                obj.vData = WupHelper.RespToBytes<RewardReq>(rewardReq).ToList();
                obj.ReqAdvType = (int)EAdvertiseType.RewardReq;

                Dictionary<string, object> advBusData = new Dictionary<string, object>
                    {
                        {"PriviZa.AdvReqBusData", obj}
                    };
                // Every QueryAd method passes its request under this same key, told apart only by
                // MsgBusName and ReqAdvType inside the data.
                advPlugin?.SetBusData(advBusData);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }

        /// <summary>
        /// Casts ReqId to int, which in the default unchecked context keeps the low 32 bits instead
        /// of failing.
        /// </summary>
        private void QueryAd_Banner(long ReqId, int turn)
        {
            try
            {
                AdvReqBusData obj = new AdvReqBusData();
                ChatTopBannerReq bannerReq = new ChatTopBannerReq();

                bannerReq.Turn = turn;
                bannerReq.AdvReqInfo = _advReq;
                bannerReq.TraceId = (ReqId).ToString();
                bannerReq.iReqId = (int)ReqId;
                obj.MsgBusName = bannerReq.GetType().ToString();
                obj.vData = WupHelper.RespToBytes<ChatTopBannerReq>(bannerReq).ToList();
                obj.ReqAdvType = (int)EAdvertiseType.ChatTopBannerReq;

                Dictionary<string, object> advBusData = new Dictionary<string, object>
                    {
                        {"PriviZa.AdvReqBusData", obj}
                    };
                advPlugin?.SetBusData(advBusData);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }

        /// <summary>
        /// Used by the pre-roll fallback, where only the trace id string is at hand. Int32.Parse
        /// throws on non-numeric or out-of-range text, and the exception is logged.
        /// </summary>
        private void QueryAd_Banner(string TraceId, int turn)
        {
            try
            {
                AdvReqBusData obj = new AdvReqBusData();
                ChatTopBannerReq bannerReq = new ChatTopBannerReq();
                bannerReq.Turn = turn;
                bannerReq.AdvReqInfo = _advReq;
                bannerReq.TraceId = TraceId;
                bannerReq.iReqId = Int32.Parse(TraceId);
                obj.MsgBusName = bannerReq.GetType().ToString();
                obj.vData = WupHelper.RespToBytes<ChatTopBannerReq>(bannerReq).ToList();
                obj.ReqAdvType = (int)EAdvertiseType.ChatTopBannerReq;

                Dictionary<string, object> advBusData = new Dictionary<string, object>
                {
                    { "PriviZa.AdvReqBusData", obj }
                };
                advPlugin?.SetBusData(advBusData);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }

        /// <summary>
        /// Carries the AB types chosen in DoPreRollAdvBeginLiving. If parsing the trace id fails,
        /// nothing is sent, although the caller has already stored the trace id and request time.
        /// </summary>
        private void QueryAd_PreRoll(string sAdvTraceId)
        {
            try
            {
                LogHelper.AdvLogInfo(EAdvertiseType.PreRollReq, $"将会以测试 PreRollAdvType: {(int)advPreRollInfo.eTestType} 请求");
                AdvReqBusData obj = new AdvReqBusData();
                PreRollReq preRollReq = new PreRollReq();
                preRollReq.iReqId = Int32.Parse(sAdvTraceId);
                preRollReq.TraceId = sAdvTraceId;
                preRollReq.AdvReqInfo = _advReq;
                preRollReq.iTestType = (int)advPreRollInfo.eTestType;
                preRollReq.iTestTimeType = (int)advPreRollInfo.eTimeTestType;
                obj.MsgBusName = preRollReq.GetType().ToString();
                obj.vData = WupHelper.RespToBytes<PreRollReq>(preRollReq).ToList();
                obj.ReqAdvType = (int)EAdvertiseType.PreRollReq;

                Dictionary<string, object> advBusData = new Dictionary<string, object>
                {
                    { "PriviZa.AdvReqBusData", obj }
                };
                advPlugin?.SetBusData(advBusData);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }

        /// <summary>
        /// Packed the same way as the pre-roll request, without test types, and sent while the
        /// caller holds the offline lock.
        /// </summary>
        private void QueryAd_Offline(string ReqId)
        {
            try
            {
                AdvReqBusData obj = new AdvReqBusData();
                OfflineReq offlineReq = new OfflineReq();
                offlineReq.TraceId = ReqId;
                offlineReq.iReqId = Int32.Parse(ReqId);
                offlineReq.AdvReqInfo = _advReq;
                obj.MsgBusName = offlineReq.GetType().ToString();
                obj.vData = WupHelper.RespToBytes<OfflineReq>(offlineReq).ToList();
                obj.ReqAdvType = (int)EAdvertiseType.OfflineReq;

                Dictionary<string, object> advBusData = new Dictionary<string, object>
                {
                    { "PriviZa.AdvReqBusData", obj }
                };
                advPlugin?.SetBusData(advBusData);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }

        /// <summary>
        /// P/Invoke declarations for the Windows INI profile readers used by the debug getters.
        /// With no CharSet given, strings are marshaled as ANSI.
        /// </summary>
        class Win32
        {
            // 通过DLL读配置文件的值
            [DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileInt")]
            public static extern uint GetPrivateProfileInt(string section, string key, int def, string filePath);

            // 通过DLL读配置文件的内容
            [DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileString")]
            public static extern int GetPrivateProfileString(string section, string key, string def, byte[] retVal, int size, string filePath);
        }
    }
}
