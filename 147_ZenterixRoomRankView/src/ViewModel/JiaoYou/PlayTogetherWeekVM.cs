/*
 * Singleton view model that keeps 51 reusable observable slots for a rank list fetched from the
 * server. ReqRankList sends a throttled network request, and doUpdate accepts pushed response
 * bytes. Both store the response's current item and ranked items, then call _updateViwer, which
 * throttles again, copies them into the slots and asks RankVM to refresh. Slot 0 holds the current
 * item, the next slots hold ranked rows, and unused slots are marked empty. Skill icons come from
 * a static, lock-guarded disk cache in the temp folder, where concurrent requests for one URL
 * share a single download.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using Wup;
using ThreadPool = System.Threading.ThreadPool;

namespace Zenterix.RoomRankView.ViewModel.JiaoYou
{
    class PlayTogetherWeekVM : ViewModelBase
    {
        /// <summary>
        /// Created eagerly when the type is first used; because the constructor is private,
        /// Instance() is the only way to reach it.
        /// </summary>
        private static PlayTogetherWeekVM _instance = new PlayTogetherWeekVM();

        public RankVM rankVm { set; get; }
        /// <summary>
        /// Tick stamps (DateTime.Now.Ticks) of the last slot refresh and the last request, compared
        /// against 2- or 8-second intervals. A stamp of 0 means nothing has happened yet.
        /// </summary>
        long _lLastUpdateTm = 0;
        int _iItemCount = 0;
        /// <summary>
        /// Latest response data; both fields must be non-null before _updateViwer does anything.
        /// </summary>
        ZENTERIX.ACMasterRankItem _cuRankItem = null;
        List<ZENTERIX.ACMasterRankItem> _vRankItem = null;
        long _lLastReqTm = 0;
        /// <summary>
        /// One slot for the current item plus 50 for ranked rows.
        /// </summary>
        long _lMaxItemCount = 50 + 1;

        internal static PlayTogetherWeekVM Instance()
        {
            return _instance;
        }

        public int iItemCount
        {
            get { return _iItemCount; }
            set { Set("iItemCount", ref _iItemCount, value); }
        }

        private ObservableCollection<PlayTogetherWeekRankItemInfo> _vItems = new ObservableCollection<PlayTogetherWeekRankItemInfo>();
        public ObservableCollection<PlayTogetherWeekRankItemInfo> vItems
        {
            get { return _vItems; }
            set { Set("vItems", ref _vItems, value); }
        }

        private PlayTogetherWeekVM()
        {
            rankVm = RankVM.Instance();
            initHourRank();
        }

        /// <summary>
        /// Builds the slots once, with iIndex 0 to 50. Later updates only change slot properties,
        /// so bound views keep the same row objects.
        /// </summary>
        private void initHourRank()
        {
            List<PlayTogetherWeekRankItemInfo> vItemList = new List<PlayTogetherWeekRankItemInfo>();
            for (int i = 0; i < _lMaxItemCount; i++)
            {
                    PlayTogetherWeekRankItemInfo pItemInfo = new PlayTogetherWeekRankItemInfo();
                    pItemInfo.iIndex = i;
                    vItemList.Add(pItemInfo);
            }
            vItems = new ObservableCollection<PlayTogetherWeekRankItemInfo>(vItemList);
        }

        /// <summary>
        /// Clears the stored data and zeroes both stamps, so the next request and refresh pass
        /// their throttles at once. The slots stay in place and are only marked empty.
        /// </summary>
        public void unInit()
        {
            _cuRankItem = null;
            _vRankItem = null;
            iItemCount = 0;
            _lLastReqTm = 0;
            _lLastUpdateTm = 0;
            foreach (var item in vItems)
            {
                item.iHasItem = 0;
            }
        }

        /// <summary>
        /// Copies the current item into slot 0 and the ranked items into slot 1 onward, clears
        /// leftover slots and publishes the count. Its only caller passes the fields themselves, so
        /// the parameters and the fields refer to the same objects.
        /// </summary>
        private void _updateHourRankList(ZENTERIX.ACMasterRankItem curItem, List<ZENTERIX.ACMasterRankItem> vRankItem)
        {
            if (curItem == null || vRankItem == null)
            {
                return;
            }
            try
            {
                vItems[0].item = _cuRankItem;
                vItems[0].eItemType = HourRankItemType.kCurrentPresenterRank;
                vItems[0].iHasItem = 0;
                // A rank of 0 or below shows a fixed placeholder text instead of a number.
                if (curItem.tItemBase.lRank > 0)
                {
                    vItems[0].sRank = _cuRankItem.tItemBase.lRank.ToString();
                }
                else
                {
                    vItems[0].sRank = "无";
                }

                // Stops at whichever runs out first, the ranked list or the slots. With 10 ranked
                // items, slots 1 to 10 are filled.
                for (int i = 0; _vRankItem != null && (i < _vRankItem.Count) && (vItems.Count > i); i++)
                {
                    // Trims each item's skill list in place to its first three entries, which also
                    // caps how many icons _downloadSkillIco requests for that row.
                    if (_vRankItem[i].vSkill.Count > 3)
                    {
                        _vRankItem[i].vSkill.RemoveRange(3, _vRankItem[i].vSkill.Count - 3);
                    }
                    vItems[i + 1].item = _vRankItem[i];
                    vItems[i + 1].iHasItem = 1;
                    vItems[i + 1].sRank = _vRankItem[i].tItemBase.lRank.ToString();
                    vItems[i + 1].eItemType = HourRankItemType.kCommonRank;
                    this._downloadSkillIco(vItems[i + 1]);
                }

                // With 10 ranked items, this starts at slot 11 and marks slots 11 to 50 empty,
                // hiding rows left over from a longer earlier list.
                for (int i = (vRankItem.Count + 1); i < vItems.Count; i++ )
                {
                    vItems[i].iHasItem = 0;
                }

                iItemCount = vRankItem.Count;

                RankVM.Instance().upadte();
            }
            catch (Exception ex)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("Exception: {0}", ex.ToString()), false));
            }
        }

        /// <summary>
        /// Refreshes the slots at most once per interval: 2 seconds when RankVM's kind is
        /// Rank_Play_Together_Week, otherwise 8. For example, a weekly-kind call 1.5 seconds after
        /// the last refresh returns at once. The data stays stored, so a later call can still show
        /// it.
        /// </summary>
        public void _updateViwer()
        {
            if ((_cuRankItem == null) || (_vRankItem == null))
            {
                return;
            }

            if (DateTime.Now.Ticks - _lLastUpdateTm < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Week ? 2 : 8).Ticks)
            {
                return;
            }

            try
            {
                // The stamp is set before the work, so even a refresh that throws blocks the next
                // one for the full interval.
                _lLastUpdateTm = DateTime.Now.Ticks;
                _updateHourRankList(_cuRankItem, _vRankItem);
                RankVM.Instance().upadte();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Handles pushed response bytes. It is gated by the same refresh stamp as _updateViwer, so
        /// pushes that arrive within the interval are dropped before decoding and are not stored.
        /// Bytes are decoded only when the kind is Rank_Play_Together_Week.
        /// </summary>
        public void doUpdate(List<byte> vData)
        {
            if (DateTime.Now.Ticks - _lLastUpdateTm < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Week ? 2 : 8).Ticks)
            {
                 return;
            }

            try
            {
                if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Week)
                {
                    ZENTERIX.ACGetMasterRankRsp rsp = WupHelper.ByteToResp<ZENTERIX.ACGetMasterRankRsp>(vData.ToArray());
                    if (rsp != null)
                    {
                        _vRankItem = rsp.vRankItem;
                        _cuRankItem = rsp.tCurRankItem;
                        _updateViwer();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Requests the rank list for room lPid. Requests are throttled by their own stamp: 2
        /// seconds when RankVM's kind is Rank_Play_Together_Hour, otherwise 8. The stamp is set
        /// before sending, so a request that fails still counts toward the throttle.
        /// </summary>
        public void ReqRankList(long lPid, int iGameId)
        {
            if (DateTime.Now.Ticks - _lLastReqTm < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Hour ? 2 : 8).Ticks)
            {
                return;
            }
            _lLastReqTm = DateTime.Now.Ticks;
            try
            {
                ZENTERIX.ACGetMasterRankReq tReq = new ZENTERIX.ACGetMasterRankReq();
                tReq.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                tReq.lPid = lPid;
                tReq.iType = 1;
                var taf = new TafReq();
                taf.Pack = WupHelper.MakeupPacket<ZENTERIX.ACGetMasterRankReq>(tReq, "accompanyui", "acGetMasterRank");
                // lPid travels with the request so the callback can match the response to it.
                taf.TempObj = lPid;
                taf.act3 = (packet, TempObj, iRet) =>
                {
                    try
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("ReqRankList PlaytegetherWeekRank back."), false));
                        // Drops the response on a nonzero return code or a missing or mismatched
                        // tag. It is also dropped when CenterInfo's room pid is no longer lPid;
                        // the next check further requires the room's game id to still equal
                        // iGameId.
                        if (iRet != 0 || TempObj == null || !(TempObj is long) || (long)TempObj != lPid || lPid != global::MsgBus.CenterInfo.Instance().lRoomPid)
                        {
                            return;
                        }
                        var rsp = WupHelper.PacketToResp<ZENTERIX.ACGetMasterRankRsp >(packet);
                        if (rsp != null)
                        {
                            if (iGameId == global::MsgBus.CenterInfo.Instance().iRoomGameID && lPid == global::MsgBus.CenterInfo.Instance().lRoomPid)
                            {
                                _vRankItem = rsp.vRankItem;
                                _cuRankItem = rsp.tCurRankItem;
                                _updateViwer();
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(taf);
                TafLog log = new TafLog(string.Format("ReqRankList PlaytegetherWeekRank lPid={0}", tReq.lPid), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Per-URL ManualReset handles for downloads in progress, shared by all instances. objlock
        /// guards this dictionary and every addition to a skill-icon collection. Entries are not
        /// removed after Set, so a later request for the same URL finds its handle already
        /// signalled.
        /// </summary>
        private static Dictionary<string, EventWaitHandle> DownLoadIngImage = new Dictionary<string, EventWaitHandle>();
        private static object objlock = new object();

        /// <summary>
        /// On the UI thread, empties the row's icon list and requests one icon per skill. Icons
        /// arrive asynchronously, so their order can differ from the order of the skills.
        /// </summary>
        private void _downloadSkillIco(PlayTogetherWeekRankItemInfo data)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                data.vSkillIco.Clear();
                foreach (var item in data.item.vSkill)
                {
                    DownLoadUrlImage(data.vSkillIco, item.tBase.sIcon);
                }
            });

        }

        /****
		* 此方法涉及图片下载 本地缓存
		* */
        public void DownLoadUrlImage(ObservableCollection<string> vSkills, string url)
        {
            try
            {
                if (url == null || url.Length == 0 || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return;
                }

                string CachePath = Path.Combine(Path.GetTempPath(), "zenterix_pc\\Cache\\NormalImageDownLoad");
                if (!Directory.Exists(CachePath))
                {
                    Directory.CreateDirectory(CachePath);
                }
                // The cache file name is the lowercase hex MD5 of the URL's UTF-8 bytes: 32
                // characters with no extension, so the same URL always maps to the same file.
                MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
                byte[] hash_byte = get_md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(url));
                System.Text.StringBuilder md5_result = new System.Text.StringBuilder();
                for (int i = 0; i < hash_byte.Length; i++)
                {
                    md5_result.Append(hash_byte[i].ToString("x2"));
                }
                string file_name = md5_result.ToString();
                string LocalImgPath = Path.Combine(CachePath, file_name);
                // A cached file is used with no network access; only its path is added, on the UI
                // thread.
                if (File.Exists(LocalImgPath))
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        lock (objlock)
                        {
                            vSkills.Add(LocalImgPath);
                        }
                    });
                }
                else
                {
                    lock (objlock)
                    {
                        // Another caller is already downloading this URL. A pool thread waits up
                        // to 5000 ms on its handle, then adds the path only if the file exists.
                        if (DownLoadIngImage.ContainsKey(url))
                        {
                            ThreadPool.QueueUserWorkItem((obj) =>
                            {
                                try
                                {
                                    if (DownLoadIngImage[url].WaitOne(5000) && System.IO.File.Exists(LocalImgPath))
                                    {
                                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                        {
                                            lock (objlock)
                                            {
                                                vSkills.Add(LocalImgPath);
                                            }
                                        });
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                }
                            });
                        }
                        else
                        {
                            // The handle is registered while the lock is still held, so any
                            // concurrent caller for this URL takes the waiting branch instead of
                            // downloading again.
                            DownLoadIngImage[url] = new System.Threading.EventWaitHandle(false, EventResetMode.ManualReset);
                            ThreadPool.QueueUserWorkItem((obj) =>
                            {
                                try
                                {
                                    // Makes up to three attempts and stops at the first success,
                                    // so the path is added at most once.
                                    for (int i = 0; i < 3; i++)
                                    {
                                        if (DownLoadImage(url, LocalImgPath))
                                        {
                                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                            {
                                                lock (objlock)
                                                {
                                                    vSkills.Add(LocalImgPath);
                                                }
                                            });
                                            break;
                                        }
                                    }
                                    // Signalled whether or not a download succeeded, which
                                    // releases the waiters; each waiter then checks for the file
                                    // itself.
                                    DownLoadIngImage[url].Set();
                                }
                                catch (System.Exception ex)
                                {
                                }
                            });
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }


        /// <summary>
        /// Fetches url by HTTP GET and writes the body to LocalImgPath in 8 KB chunks, with a 1500
        /// ms limit on the response and on each read. Returns true only when the server reports a
        /// positive length and the copy finishes.
        /// </summary>
        private bool DownLoadImage(string url, string LocalImgPath)
        {
            Stream remoteStream = null;
            Stream file = null;
            bool isSuccess = false;
            try
            {
                if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(LocalImgPath))
                {
                    return false;
                }
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Timeout = 1500;
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                // A length of 0, or -1 when the server sends none, returns false without creating
                // a file.
                if (res.ContentLength > 0)
                {
                    remoteStream = res.GetResponseStream();
                    remoteStream.ReadTimeout = 1500;
                    // FileMode.Create truncates any existing file.
                    file = new FileStream(LocalImgPath, FileMode.Create);
                    byte[] buffer = new byte[8192];
                    int length = remoteStream.Read(buffer, 0, buffer.Length);
                    while (length > 0)
                    {
                        file.Write(buffer, 0, length);
                        length = remoteStream.Read(buffer, 0, buffer.Length);
                    }
                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (remoteStream != null) remoteStream.Close();
                if (file != null) file.Close();
                // Deletes a partly written file on failure, so the File.Exists check in
                // DownLoadUrlImage does not treat it as a cached image.
                if (file != null && !isSuccess)
                {
                    try
                    {
                        File.Delete(LocalImgPath);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return isSuccess;
        }
    }
}
