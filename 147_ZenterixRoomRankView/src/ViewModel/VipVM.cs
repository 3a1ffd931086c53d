/*
 * Maintains the current room's VIP list as 100 preallocated bindable slots, filled from ReqVip
 * responses and from pushes through DoVipPush; both end in UpdateVipRank. UpdateVipRank acts only
 * while RankVM's active kind is the VIP list. It rewrites guild VIP icon URLs to local cache
 * paths, picks the list logo, copies entries into slots and updates RankVM's bottom text. Icons
 * are cached in a temp folder under MD5-named files and fetched on the thread pool, and a shared
 * in-progress list keeps the same URL from being queued twice. Message bus handlers registered at
 * construction keep the noble state current and answer requests for the filled VIP slots.
 */
using GalaSoft.MvvmLight;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CMD.CmdLive;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using CmdLog = Zenterix.MessageBus.CmdLog;
using CmdNet = Zenterix.MessageBus.CmdNet;
using CmdLogin = Zenterix.MessageBus.CmdLogin;

namespace Zenterix.RoomRankView.ViewModel
{
    class VipVM : ViewModelBase
    {
        internal static VipVM Instance()
        {
            return _instance; 
        }

        /// <summary>
        /// Single shared instance; Instance() returns it to every caller.
        /// </summary>
        private static VipVM _instance = new VipVM();
        public RankVM rankVm { get; set; } = RankVM.Instance();

        /// <summary>
        /// 贵族标识
        /// </summary>
        private ObservableCollection<ModelVipItem> _vVipItems;
        public ObservableCollection<ModelVipItem> vVipItems
        {
            get { return _vVipItems; }
            set { Set(() => vVipItems, ref _vVipItems, value); }
        }

        /// <summary>
        /// Logo path bound to the view; it starts as a packaged image and becomes a cached file
        /// path once the server logo has been downloaded.
        /// </summary>
        private string _sVLogo = "pack://application:,,,/Zenterix.RoomRankView;Component/Resources/diamond_3.png";
        public string sVLogo
        {
            get { return _sVLogo; }
            set { Set(() => sVLogo, ref _sVLogo, value); }
        }

        private string _sBadgeName = "";
        public string sBadgeName
        {
            get { return _sBadgeName; }
            set { Set(() => sBadgeName, ref _sBadgeName, value); }
        }

        private string _sVipCount = "贵宾";
        public string sVipCount
        {
            get { return _sVipCount; }
            set { Set(() => sVipCount, ref _sVipCount, value); }
        }

        private int _iVipCount;
        public int iVipCount
        {
            get { return _iVipCount; }
            set { Set(() => iVipCount, ref _iVipCount, value); }
        }

        private bool _isNoble;
        public bool IsNoble
        {
            get { return _isNoble; }
            set { Set(() => IsNoble, ref _isNoble, value); }
        }
        /// <summary>
        /// URLs currently queued for download; every access is made under a lock on this list,
        /// because downloads finish on thread-pool threads.
        /// </summary>
        List<string> DownLoadIngImage = new List<string>();

        internal VipVM()
        {
            List<ModelVipItem> vItems = new List<ModelVipItem>();
            // 100 slots match the iCount = 100 sent by ReqVip and the bounds used in
            // UpdateVipRank.
            for (int i = 0; i < 100; ++i)
            {
                vItems.Add(new ModelVipItem());
            }
            _vVipItems = new ObservableCollection<ModelVipItem>(vItems);
            // IsNoble is true for every noble state except 1.
            IsNoble = global::MsgBus.CenterInfo.Instance().iNobleState == 1 ? false : true;
            InitActions();
        }

        void InitActions()
        {
            // Keeps the shared user info and IsNoble in step with user info notices; messages of
            // another type are ignored.
            CommImpl.Impl.Register(typeof(CmdLogin.UserInfoNotice), new Action<object>((object obj) =>
            {
                try
                {
                    CmdLogin.UserInfoNotice unot = obj as CmdLogin.UserInfoNotice;
                    if (null == unot)
                    {
                        return;
                    }
                    global::MsgBus.CenterInfo.Instance().iNobleLevel = unot.NobleLevel;
                    global::MsgBus.CenterInfo.Instance().iNobleState = unot.NobleState;
                    IsNoble = unot.NobleState == 1 ? false : true;
                }
                catch
                {
                }
            }));
            // Answers a ReqVipList message by passing the filled slots, in slot order, to the
            // sender's act callback; nobleName stays null for a slot without noble info.
            CommImpl.Impl.Register(typeof(ReqVipList), new Action<object>((object o) =>
            {
                try
                {
                    ReqVipList pack = o as ReqVipList;
                    if (null == pack)
                    {
                        return;
                    }
                    List<ReqVipList.VipInfo> vipListInfo = vVipItems.Where(vipItem => vipItem.iHasItem == 1).Select(vipItem =>
                    new ReqVipList.VipInfo
                    {
                        userNick = vipItem.sNickName,
                        userAvatarUrl = vipItem.sLogo,
                        nobleLevel = vipItem.iNobleLevel,
                        nobleName = vipItem.tNobleInfo?.sNobleName
                    }).ToList();
                    pack.act?.Invoke(vipListInfo);
                }
                catch { }
            }));
        }


        /// <summary>
        /// Zeroes the request timestamp so the next ReqVip is sent at once, and clears uid and
        /// badge level of all slots; iHasItem is left as it was.
        /// </summary>
        public void unInit()
        {
            try
            {
                lLastReqTime = 0;
                iVipCount = 0;
                foreach (ModelVipItem vVipItem in vVipItems)
                {
                    vVipItem.lUid = 0;
                    vVipItem.iBadgeLevel = 0;
                }
            }
            catch { }
        }

        /// <summary>
        /// 刷新VIP列表
        /// </summary>
        /// <param name="rsp"></param>
        internal void UpdateVipRank(ZENTERIX.VipBarListRsp rsp)
        {
            // Ignored unless the VIP list is the active kind, so responses arriving for a hidden
            // list do not change the slots.
            if (RankVM.Instance().eRankKind != RankVM.RankKind.Rank_Vip)
            {
                return;
            }
            if (null == rsp)
            {
                return;
            }
            // Must run before the slot copy below, because it rewrites tGuildMemInfo.sUrl in the
            // response, and sGuildUrl is copied from that field.
            DealVipListGuildVipIcon(rsp);
            iVipCount = rsp.iCount;
            // Stamping here also throttles ReqVip, which compares against the same field.
            lLastReqTime = DateTime.Now.Ticks;
            var url = "";
            if (!string.IsNullOrEmpty(rsp.sVLogo) && rsp.sVLogo.LastIndexOf('.') != -1)
            {
                // The small logo variant is requested by inserting _13 before the extension, so
                // a.png becomes a_13.png. An empty result from the cache lookup means the file is
                // not downloaded yet, and the packaged diamond image is shown instead.
                string url1 = rsp.sVLogo.Insert(rsp.sVLogo.LastIndexOf('.'), "_13");
                url = GetImageCachePathByUrl(url1);
            }
            if (string.IsNullOrEmpty(url))
            {
                sVLogo = "pack://application:,,,/Zenterix.RoomRankView;Component/Resources/diamond_3.png";
            }
            else
            {
                sVLogo = url;
            }
            // A null list or a count of 0 marks every slot empty; old slot data stays in place
            // with iHasItem 0.
            if (null == rsp.vVipBarItem || rsp.iCount == 0)
            {
                foreach (ModelVipItem vVipItem in vVipItems)
                {
                    vVipItem.iHasItem = 0;
                }
            }
            else
            {
                // Marks slots from iVipCount up to 99 empty; with iCount 3, slots 3 to 99 are
                // cleared and the loop below fills slots 0 to 2. A count of 100 or more clears
                // nothing here.
                for (int i = 99; i >= iVipCount; --i)
                {
                    vVipItems[i].iHasItem = 0;
                }
                // Copies at most 100 entries; a null nested info object gives 0, or an empty guild
                // URL.
                for (int i = 0; i < 100 && i < rsp.vVipBarItem.Count; i++)
                {
                    _vVipItems[i].lUid = rsp.vVipBarItem[i].lUid;
                    _vVipItems[i].sNickName = rsp.vVipBarItem[i].sNickName;
                    _vVipItems[i].iNobleLevel = (rsp.vVipBarItem[i].tNobleInfo == null ? 0 : rsp.vVipBarItem[i].tNobleInfo.iNobleLevel);
                    _vVipItems[i].iGuildVip = (rsp.vVipBarItem[i].tGuildMemInfo == null ? 0 : rsp.vVipBarItem[i].tGuildMemInfo.iGuildVip);
                    _vVipItems[i].sGuildUrl = (rsp.vVipBarItem[i].tGuildMemInfo == null ? "" : rsp.vVipBarItem[i].tGuildMemInfo.sUrl);
                    _vVipItems[i].iGuardLevel = (rsp.vVipBarItem[i].tGuardInfo == null ? 0 : rsp.vVipBarItem[i].tGuardInfo.iGuardLevel);
                    _vVipItems[i].iBadgeLevel = (rsp.vVipBarItem[i].tFansInfo == null ? 0 : rsp.vVipBarItem[i].tFansInfo.iBadgeLevel);
                    _vVipItems[i].lBadgeId = (rsp.vVipBarItem[i].tFansInfo == null ? 0 : rsp.vVipBarItem[i].tFansInfo.lBadgeId);
                    _vVipItems[i].iUserLevel = rsp.vVipBarItem[i].iUserLevel;
                    _vVipItems[i].iVFlag = (rsp.vVipBarItem[i].tFansInfo == null ? 0 : rsp.vVipBarItem[i].tFansInfo.iVFlag);
                    _vVipItems[i].iSFFlag = (rsp.vVipBarItem[i].tFansInfo == null ? 0 : rsp.vVipBarItem[i].tFansInfo.iSFFlag);

                    _vVipItems[i].tNobleInfo = rsp.vVipBarItem[i].tNobleInfo;
                    _vVipItems[i].sLogo = rsp.vVipBarItem[i].sLogo;
                    _vVipItems[i].iHasItem = 1;
                }
            }

            if (sBadgeName != rsp.sBadgeName) sBadgeName = rsp.sBadgeName;
            RankVM.Instance().sBottonText = "升级贵族或守护可提升排名";
            // With iTotal 130, the text reports the 30 guests beyond the 100 shown.
            if (rsp.iTotal > 100)
            {
                RankVM.Instance().sBottonText = String.Format("余下{0}位贵宾未被展示，升级贵族或守护可提升排名", rsp.iTotal - 100);
            }
            RankVM.Instance().updateBottonContext();
        }

        /// <summary>
        /// For each entry whose guild VIP flag is 1, replaces the guild icon URL in the response
        /// itself. It uses the cached local path when the _13 variant is on disk, and the packaged
        /// guild VIP image otherwise or when the URL has no dot. Other entries are untouched.
        /// Errors are swallowed, so entries handled before the error keep their new URLs.
        /// </summary>
        private void DealVipListGuildVipIcon(ZENTERIX.VipBarListRsp rsp)
        {
            try
            {
                if (rsp == null || rsp.vVipBarItem == null || rsp.vVipBarItem.Count <= 0)
                {
                    return;
                }
                ZENTERIX.VipBarItem vipItem;
                for (int i = 0; i < rsp.vVipBarItem.Count; i++)
                {
                    vipItem = rsp.vVipBarItem[i];
                    if (vipItem.tGuildMemInfo != null && vipItem.tGuildMemInfo.iGuildVip == 1)
                    {
                        if (vipItem.tGuildMemInfo.sUrl.LastIndexOf('.') > -1)
                        {
                            string sUrl = "";
                            int dotPos = vipItem.tGuildMemInfo.sUrl.LastIndexOf('.');
                            string url1 = vipItem.tGuildMemInfo.sUrl.Insert(dotPos, "_13");
                            sUrl = GetImageCachePathByUrl(url1);
                            if (sUrl == "")
                            {
                                vipItem.tGuildMemInfo.sUrl = "pack://application:,,,/Zenterix.RoomRankView;Component/Resources/guildVip.png";
                            }
                            else
                            {
                                vipItem.tGuildMemInfo.sUrl = sUrl;
                            }
                        }
                        else
                        {
                            vipItem.tGuildMemInfo.sUrl = "pack://application:,,,/Zenterix.RoomRankView;Component/Resources/guildVip.png";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 推送VIP列表
        /// </summary>
        /// <param name="rsp"></param>
        internal void DoVipPush(ZENTERIX.VipBarListRsp rsp)
        {
            // Pushed lists take the same path as responses, including the active-kind check;
            // exceptions are swallowed.
            try
            {
                UpdateVipRank(rsp);
            }
            catch { }
        }


        /// <summary>
        /// Stamped by each sent request and each applied update; together with lLastReqPid it
        /// drives the throttle in ReqVip.
        /// </summary>
        long lLastReqTime;
        long lLastReqPid;

        /// <summary>
        /// 请求VIP
        /// </summary>
        internal void ReqVip(long pid, long tid, long sid)
        {
            try
            {
                // Throttles only repeat calls for the same pid: within 2 seconds (8 while another
                // kind is active) of the last request or update, the call returns. A different pid
                // is always sent.
                if (DateTime.Now.Ticks - lLastReqTime < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Vip ? 2 : 8).Ticks && lLastReqPid == pid)
                {
                    return;
                }
                lLastReqTime = DateTime.Now.Ticks;
                lLastReqPid = pid;

                ZENTERIX.VipListReq req = new ZENTERIX.VipListReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lTid = tid;
                req.lSid = sid;
                req.lPid = pid;
                // Asks for entries from position 1, up to 100, matching the slot count.
                req.iStart = 1;
                req.iCount = 100;

                CmdNet.TafReq reqTaf = new CmdNet.TafReq();
                reqTaf.Pack = Wup.WupHelper.MakeupPacket(req, "liveui", "getVipBarList");
                // The response arrives through OnCallVipRsp.
                reqTaf.act = OnCallVipRsp;
                NetImpl.Impl.NetRequest(reqTaf);

                CmdLog.TafLog log = new CmdLog.TafLog(String.Format("ReqVip  lPid={0}", req.lPid));
                CommImpl.Impl.PostMessage(log);
            }
            catch { }
        }

        //接收VIP请求回调
        void OnCallVipRsp(Wup.UniPacket pack)
        {
            try
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog("ReqWeek back."));
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.VipBarListRsp>(pack);
                if (rsp == null)
                {
                    return;
                }
                // RankVM gets the total count before the slots are updated, even when
                // UpdateVipRank then ignores the response because another kind is active.
                RankVM.Instance().iVipCount = rsp.iTotal;
                UpdateVipRank(rsp);
            }
            catch { }
        }

        /// <summary>
        /// 获取本地缓存，如果不存在则下载
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetImageCachePathByUrl(string url)
        {
            try
            {
                // Only well-formed absolute URLs are cached; anything else returns empty, so
                // callers fall back to packaged images.
                if (url == null || url.Length == 0 || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return "";
                }

                //获取当前下载目录
                string CachePath = Path.Combine(
                    Path.GetTempPath(),
                    @"zenterix_pc\Cache\ZenterixDiamondFans");

                //目录不存在则创建
                if (!Directory.Exists(CachePath))
                {
                    Directory.CreateDirectory(CachePath);
                }

                //计算MD5
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                // The file name is the 32-character lowercase hex MD5 of the URL's UTF-8 bytes, so
                // the same URL always maps to the same cache file, which has no extension.
                byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(url));

                //获取sb
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    sb.Append(data[i].ToString("x2"));
                }

                //获取MD5
                string fileName = sb.ToString();

                string LocalImgPath = Path.Combine(CachePath, fileName);
                // Any file at that path counts as cached; DownLoadImage deletes its file when a
                // download it started does not finish.
                if (File.Exists(LocalImgPath))
                {
                    return LocalImgPath;
                }
                // The check and the add happen under one lock, so two callers cannot queue the
                // same URL. The empty return tells the caller to use a fallback until a later
                // update finds the file.
                lock (DownLoadIngImage)
                {
                    if (DownLoadIngImage.Contains(url))
                    {
                        return "";
                    }
                    DownLoadIngImage.Add(url);
                    // The download runs on a thread-pool thread; the cache path is returned only
                    // to calls made after the file exists.
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        DownLoadImage(url, LocalImgPath);
                    });
                }
                return "";
            }

            catch (Exception ex)
            {
                CmdLog.TafLog log = new CmdLog.TafLog(ex.Message.ToString(), true);
                CommImpl.Impl.PostMessage(log);
            }
            return "";
        }

        /// <summary>
        /// Fetches url into LocalImgPath with 3-second timeouts on the response and on each read,
        /// and writes nothing when the server reports no positive Content-Length. The finally block
        /// also runs after the early return in catch. It removes the URL from the in-progress list
        /// only after success, closes both streams, and deletes the file if it was created but the
        /// copy did not complete.
        /// </summary>
        private void DownLoadImage(string url, string LocalImgPath)
        {
            Stream responseStream = null;
            Stream fileStream = null;
            bool bsuccess = false;
            try
            {
                if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(LocalImgPath))
                {
                    return;
                }
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Timeout = 3000;//3秒超时
                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();
                long contentLength = response.ContentLength;
                if (contentLength > 0)
                {
                    responseStream = response.GetResponseStream();
                    responseStream.ReadTimeout = 3000;//3秒超时
                    fileStream = new FileStream(LocalImgPath, FileMode.Create);
                    // Copies in 8 KB chunks until Read returns 0.
                    byte[] Buffer = new byte[1024 * 8];
                    int iRed = responseStream.Read(Buffer, 0, Buffer.Length);
                    while (iRed > 0)
                    {
                        fileStream.Write(Buffer, 0, iRed);
                        iRed = responseStream.Read(Buffer, 0, Buffer.Length);
                    }
                    bsuccess = true;
                }
            }
            catch (Exception ex)
            {
                return;
            }
            finally
            {
                lock (DownLoadIngImage)
                {
                    if (bsuccess && DownLoadIngImage.Contains(url))
                    {
                        DownLoadIngImage.Remove(url);
                    }
                }
                if (null != responseStream)
                {
                    responseStream.Close();
                }
                if (null != fileStream)
                {
                    fileStream.Close();
                    if (!bsuccess)
                    {
                        try
                        {
                            File.Delete(LocalImgPath);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
    }
}
