/*
 * Keeps the VIP bar list for the rank panel as a fixed pool of 100 ModelVipItem rows. A pulled
 * response from ReqVipAsync and pushed notices through OnVipRankNotice both overwrite these rows
 * in place via UpdateVipRank. Updates apply only while RankVM.VM.eRankKind is Rank_Vip. A 3-second
 * window, measured from the last applied update, throttles both requests and notices, and the pid
 * recorded with that update must match. The VIP logo and guild icon URLs are rewritten to a "_13"
 * variant and looked up in a temp-folder cache. When a file is missing, a background download
 * starts and a bundled default image is used until a later update finds the file.
 */
using ZENTERIX;
using Zenterix.MsgBus;
using BelvaTra.Dispatcher;
using BelvaTra.Kit;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus.UPBusiness;
using Zenterix.RoomInteractive.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Wup;

namespace Zenterix.RoomInteractive.Rank.Child
{
    public class VipVM : ViewModelBase
    {
        /// <summary>
        /// Eagerly created singleton; Init runs during type initialization, so signal registration
        /// and the noble-state subscription happen on first access to VM.
        /// </summary>
        private static VipVM _vm = new VipVM();
        public static VipVM VM
        {
            get { return VipVM._vm; }
        }

        internal VipVM()
        {
            Init();
        }

        public RankVM rankVM
        {
            get { return RankVM.VM; }
        }

        private void Init()
        {
            // The list is never rebuilt after this. UpdateVipRank overwrites row properties in
            // place, and iHasItem marks which of the 100 slots currently hold data.
            var baselist = new List<ModelVipItem>();
            for (var i = 0; i < 100; i++)
                baselist.Add(new ModelVipItem());
            vVipItems = new ObservableCollection<ModelVipItem>(baselist);

            // A user counts as noble whenever the noble state is anything other than 1. The
            // UserInfoNotice handler below keeps this value current.
            IsNoble = CenterInfo.Instance.UserInfo.iNobleState != 1;
            UIDispatcher.Instance.Register(typeof (UserInfoNotice).ToString(), obj =>
            {
                var userInfoMsg = obj as UserInfoNotice;
                IsNoble = userInfoMsg.NobleState != 1;
            });

            // Signal registration is queued as a task on SchedulerHelper.Current rather than run
            // inline in the constructor.
            Task.Factory.StartNew(() =>
            {
                NetImpl.RegisterSignal((ushort)EUserSignalType.VIP_RANK_LIST_NOTICE, OnVipRankNotice, IsVipNoticeOK);
            },
                CancellationToken.None, TaskCreationOptions.None, BelvaTra.Dispatcher.SchedulerHelper.Current);
        }

        private ObservableCollection<ModelVipItem> _vVipItems;
        public ObservableCollection<ModelVipItem> vVipItems
        {
            get { return _vVipItems; }
            set
            {
                this._vVipItems = value;
                RaisePropertyChanged("vVipItems");
            }
        }

        /// <summary>
        /// Always accepts, so VIP notices reach OnVipRankNotice regardless of which tab is shown;
        /// UpdateVipRank does the tab check instead.
        /// </summary>
        private bool IsVipNoticeOK()
        {
            return true;
        }

        private void OnVipRankNotice(List<byte> bytes)
        {
            try
            {
                // Drops a notice arriving within 3 seconds of the last applied update. Ticks are
                // 100 ns units, so the limit is 30,000,000 ticks.
                if (DateTime.Now.Ticks - lLastReqTime < TimeSpan.FromSeconds(3).Ticks)
                {
                    return;
                }
                var rsp = WupHelper.ByteToResp<VipBarListRsp>(bytes.ToArray());
                if (rsp == null)
                {
                    return;
                }
                // lLastReqPid is set only inside UpdateVipRank, so a notice is accepted only for
                // the pid of a response already applied.
                if (lLastReqPid != rsp.lPid)
                {
                    return;
                }
                // The count is set here from iTotal, but UpdateVipRank then overwrites iVipCount
                // with rsp.iCount. RankVM.VM keeps the iTotal value.
                this.iVipCount = rsp.iTotal;
                RankVM.VM.iVipCount = this.iVipCount;
                this.UpdateVipRank(rsp, lLastReqPid);

            }
            catch
            {

            }
        }

        /// <summary>
        /// lLastReqTime is the tick time of the last applied update, not of the last request sent;
        /// lLastReqPid is the pid of that update.
        /// </summary>
        private long lLastReqTime = 0;
        private long lLastReqPid = 0;

        /// <summary>
        /// Default packed-resource image, used until a cached copy of the server's logo exists.
        /// </summary>
        private string _sVLogo = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/diamond_3.png";
        public string sVLogo
        {
            get { return _sVLogo; }
            set
            {
                this._sVLogo = value;
                this.RaisePropertyChanged("sVLogo");
            }
        }

        private string _sBadgeName = "";
        public string sBadgeName//文案
        {
            get { return _sBadgeName; }
            set
            {
                this._sBadgeName = value;
                this.RaisePropertyChanged("sBadgeName");
            }
        }

        private int _iVipCount;//总数
        public int iVipCount
        {
            get { return _iVipCount; }
            set
            {
                this._iVipCount = value;
                RaisePropertyChanged("iVipCount");
            }
        }

        private bool _isNoble;
        public bool IsNoble
        {
            get { return _isNoble; }
            set
            {
                _isNoble = value;
                RaisePropertyChanged("IsNoble");
            }
        }

        /// <summary>
        /// Resets the throttle time, so the next ReqVipAsync is sent even for the same pid. Also
        /// zeroes the total and each row's uid and badge level.
        /// </summary>
        public void unInit()
        {
            try
            {
                this.lLastReqTime = 0;
                this.iVipCount = 0;
                foreach (var var in vVipItems)
                {
                    var.lUid = 0;
                    var.iBadgeLevel = 0;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The tab check comes first, so a response that arrives after the user switched away from
        /// the VIP tab is discarded without touching any state.
        /// </summary>
        internal void UpdateVipRank(VipBarListRsp rsp, long lPid)
        {
            if (RankVM.VM.eRankKind != RankKind.Rank_Vip)
            {
                return;
            }
            if (rsp == null)
            {
                return;
            }
            this.lLastReqPid = lPid;

            //刷新工会会标 缓存下载逻辑
            DealVipListGuildVipIcon(rsp);
            this.iVipCount = rsp.iCount;
            lLastReqTime = DateTime.Now.Ticks;
            
            var tempLogo = "";
            // Inserts "_13" before the last dot, e.g. "x/v.png" becomes "x/v_13.png". A URL with
            // no dot keeps the default logo.
            if (!string.IsNullOrEmpty(rsp.sVLogo) && rsp.sVLogo.LastIndexOf('.') != -1)
            {
                var logoSmallUrl = rsp.sVLogo.Insert(rsp.sVLogo.LastIndexOf('.'), "_13");
                tempLogo = GetImageCachePathByUrl(logoSmallUrl);
            }
            // An empty result means the file is not cached yet (a download may just have been
            // queued), so the bundled diamond image is shown for now.
            if (string.IsNullOrEmpty(tempLogo))
            {
                this.sVLogo = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/diamond_3.png";
            }
            else
            {
                this.sVLogo = tempLogo;
            }

            if (rsp.vVipBarItem == null || rsp.iCount == 0)
            {
                //清空
                foreach (var var in vVipItems)
                {
                    var.iHasItem = 0;
                }
            }
            else
            {
                // Clears slots at and beyond the count, e.g. iCount 30 clears slots 30–99. When
                // the count is 100 or more the loop does not run.
                for (var i = 99; i >= this.iVipCount; i--)
                {
                    this.vVipItems[i].iHasItem = 0;
                }
                // Copies at most 100 entries. Missing nested info objects become 0 or "", so a row
                // never keeps values left over from its previous occupant.
                for (var i = 0; i < 100 && i < rsp.vVipBarItem.Count; i++)
                {
                    this.vVipItems[i].lUid = rsp.vVipBarItem[i].lUid;
                    this.vVipItems[i].sNickName = rsp.vVipBarItem[i].sNickName;
                    this.vVipItems[i].iNobleLevel = rsp.vVipBarItem[i].tNobleInfo == null ? 0 : rsp.vVipBarItem[i].tNobleInfo.iNobleLevel;
                    this.vVipItems[i].iGuildVip = rsp.vVipBarItem[i].tGuildMemInfo == null ? 0 : rsp.vVipBarItem[i].tGuildMemInfo.iGuildVip;
                    this.vVipItems[i].sGuildUrl = rsp.vVipBarItem[i].tGuildMemInfo == null ? "" : rsp.vVipBarItem[i].tGuildMemInfo.sUrl;
                    this.vVipItems[i].iGuardLevel = rsp.vVipBarItem[i].tGuardInfo == null ? 0 : rsp.vVipBarItem[i].tGuardInfo.iGuardLevel;
                    this.vVipItems[i].iBadgeLevel = rsp.vVipBarItem[i].tFansInfo == null ? 0 : rsp.vVipBarItem[i].tFansInfo.iBadgeLevel;
                    this.vVipItems[i].lBadgeId = rsp.vVipBarItem[i].tFansInfo == null ? 0 : rsp.vVipBarItem[i].tFansInfo.lBadgeId;
                    this.vVipItems[i].iUserLevel = rsp.vVipBarItem[i].iUserLevel;
                    this.vVipItems[i].iVFlag = rsp.vVipBarItem[i].tFansInfo == null ? 0 : rsp.vVipBarItem[i].tFansInfo.iVFlag;
                    this.vVipItems[i].iSFFlag = rsp.vVipBarItem[i].tFansInfo == null ? 0 : rsp.vVipBarItem[i].tFansInfo.iSFFlag;

                    this.vVipItems[i].tNobleInfo = rsp.vVipBarItem[i].tNobleInfo;

                    //新增 头像存储
                    this.vVipItems[i].sLogo = rsp.vVipBarItem[i].sLogo;
                    this.vVipItems[i].iHasItem = 1;
                }
            }

            // The comparison skips the property-change notification when the text is unchanged.
            if (this.sBadgeName != rsp.sBadgeName)
            {
                this.sBadgeName = rsp.sBadgeName;
            }
        }

        /// <summary>
        /// Only entries whose guild info has iGuildVip equal to 1 are processed. Each such URL
        /// becomes either the cached "_13" file path or the bundled guildVip.png, including when
        /// the URL has no dot. The response object is modified in place.
        /// </summary>
        private void DealVipListGuildVipIcon(VipBarListRsp rsp)
        {
            try
            {
                if (rsp == null || rsp.vVipBarItem == null || rsp.vVipBarItem.Count <= 0)
                {
                    return;
                }
                for (int i = 0; i < rsp.vVipBarItem.Count; i++)
                {
                    if (rsp.vVipBarItem[i].tGuildMemInfo != null && rsp.vVipBarItem[i].tGuildMemInfo.iGuildVip == 1)
                    {
                        if (rsp.vVipBarItem[i].tGuildMemInfo.sUrl.LastIndexOf('.') > -1)
                        {
                            var tempGuildUrl = "";
                            var indexForGuild = rsp.vVipBarItem[i].tGuildMemInfo.sUrl.LastIndexOf('.');
                            var guildLogSmallUrl = rsp.vVipBarItem[i].tGuildMemInfo.sUrl.Insert(indexForGuild, "_13");
                            tempGuildUrl = GetImageCachePathByUrl(guildLogSmallUrl);
                            if (string.IsNullOrEmpty(tempGuildUrl))
                            {
                                rsp.vVipBarItem[i].tGuildMemInfo.sUrl = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/guildVip.png";
                            }
                            else
                            {
                                rsp.vVipBarItem[i].tGuildMemInfo.sUrl = tempGuildUrl;
                            }
                        }
                        else
                        {
                            rsp.vVipBarItem[i].tGuildMemInfo.sUrl = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/guildVip.png";
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Returns the local path only when the file already exists. Otherwise it queues at most
        /// one download per URL and returns "", so callers fall back to a default image until a
        /// later call finds the file.
        /// </summary>
        private string GetImageCachePathByUrl(string url)
        {
            string LocalImgPath;
            try
            {

                if (url == null || url.Length == 0 || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return "";
                }
                // Cache location is a fixed folder under the user's temp directory, created on
                // demand.
                var strDir = Path.Combine(Path.GetTempPath(), "zenterix_pc\\Cache\\ZenterixDiamondFans"); //默认存储路径

                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }

                // The file name is the MD5 of the full URL, so each distinct URL maps to one cache
                // file with no extension.
                var md5 = Md5.GetStringMD5(url);
                if (String.IsNullOrEmpty(md5))
                {
                    return "";
                }


                LocalImgPath = Path.Combine(strDir, md5);

                if (File.Exists(LocalImgPath))//存在指定图片
                {
                    return LocalImgPath;
                }


                // The lock makes the check-and-add atomic, so two threads asking for the same URL
                // cannot both start a download.
                lock (DownLoadIngImage)
                {
                    if (DownLoadIngImage.Contains(url))
                    {
                        return "";
                    }

                    DownLoadIngImage.Add(url);
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        DownLoadImage(url, LocalImgPath);
                    });
                }
                return "";
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// URLs with a download in progress; guarded by locking on the list itself in both the
        /// lookup and the download's cleanup.
        /// </summary>
        private List<string> DownLoadIngImage = new List<string>();
        /// <summary>
        /// Runs on a thread-pool thread. The body is streamed to LocalImgPath in 8 KB chunks with
        /// 3-second request and read timeouts. isNeedRemove becomes true only after a response with
        /// positive ContentLength has been fully written.
        /// </summary>
        private void DownLoadImage(string url, string LocalImgPath)
        {
            Stream inStream = null, outStream = null;
            bool isNeedRemove = false;
            try
            {
                if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(LocalImgPath))
                {
                    return;
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 3000;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                if (response.ContentLength > 0)
                {
                    inStream = response.GetResponseStream();
                    inStream.ReadTimeout = 3000;
                    outStream = new FileStream(LocalImgPath, FileMode.Create);

                    byte[] buf = new byte[8192];
                    int size = inStream.Read(buf, 0, (int)buf.Length);
                    while (size > 0)
                    {
                        outStream.Write(buf, 0, size);
                        size = inStream.Read(buf, 0, (int)buf.Length);
                    }
                    isNeedRemove = true;
                }
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // The URL leaves the in-progress list only when isNeedRemove is true, i.e. after a
                // completed write; in every other case it stays listed.
                lock ((DownLoadIngImage))
                {
                    if (isNeedRemove && DownLoadIngImage.Contains(url))
                    {
                        DownLoadIngImage.Remove(url);
                    }
                }
                if (inStream != null)
                {
                    inStream.Close();

                }
                if (outStream != null)
                {
                    outStream.Close();
                    // A partly written or empty file is deleted, so its presence in the cache
                    // always means a finished download.
                    if (!isNeedRemove)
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

        /// <summary>
        /// Requests the first 100 VIP entries for pid. It is skipped when the same pid was applied
        /// less than 3 seconds ago; a different pid is always requested.
        /// </summary>
        internal void ReqVipAsync(long pid, long tid, long sid)
        {
            try
            {

                if (lLastReqPid == pid && DateTime.Now.Ticks - lLastReqTime < TimeSpan.FromSeconds(3).Ticks)
                {
                    //刷新时间间隔小于3秒
                    return;
                }
                var req = new VipListReq();
                req.tUserId = CenterInfo.Instance.UserId();
                req.lTid = tid;
                req.lSid = sid;
                req.lPid = pid;

                // The window starts at 1 and asks for 100 entries, matching the 100 preallocated
                // rows.
                req.iStart = 1;
                req.iCount = 100;

                var req1 = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getVipBarList")
                };
                req1.ActOnCall += (pack, id, ret, tempobj) =>
                {
                    try
                    {
                        var resp = WupHelper.PacketToResp<VipBarListRsp>(pack);
                        if (resp == null)
                        {
                            return;
                        }
                        // TempObj carries the requested pid back to the callback. UpdateVipRank
                        // records it as lLastReqPid, which later notices must match.
                        var reqid = (long) tempobj;
                        iVipCount = resp.iTotal;
                        RankVM.VM.iVipCount = iVipCount;
                        UpdateVipRank(resp, reqid);

                    }
                    catch
                    {

                    }
                };
                req1.TempObj = pid;
                NetImpl.Req(req1);


            }
            catch
            {

            }
        }
    }
}
