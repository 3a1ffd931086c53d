/*
 * Holds the guild ("association") details for the current anchor and a paged list of rooms live in
 * the current channel, in one lazily created shared instance. Guild data comes from two chained
 * network requests: ReqGuildInfo asks for the guild id of a pid, and OnCallbackGuild starts a
 * getGuildBase request that fills the name, logo, level, number and description.
 * ReqLivingInfoByChannel is throttled by pid and time, and its response replaces vAssoItems with
 * at most the first 10 items. IncreaseRecommendLiveVideoListUI then appends further items from
 * _vAssoItemsAll in steps of 10. Callbacks may arrive off the UI thread, so collection changes go
 * through the MvvmLight dispatcher helper.
 */
using Zenterix.LiveInfoContainer.Model;
using Wup;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zenterix.LiveInfoContainer.ViewModel
{
    public class AssociationVM : GalaSoft.MvvmLight.ViewModelBase
    {
        static AssociationVM _instance = null;
        static object LockInstance = new object();
        /// <summary>
        /// Double-checked locking: the lock is taken only while the instance is still null, and the
        /// inner check stops two threads from each creating one.
        /// </summary>
        public static AssociationVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new AssociationVM();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Serves both as the dedupe key in ReqGuildInfo and as the lookup key in OnCallbackGuild.
        /// It is overwritten with the guild id once a differing guild is found.
        /// </summary>
        public long lCurPid { get; set; }
        /// <summary>
        /// Together with lLastTime, this throttles ReqLivingInfoByChannel by remembering the pid
        /// and time of the last request sent.
        /// </summary>
        long lLastPid;
        long _lGuildId;
        public long lGuildId
        {
            get
            {
                return _lGuildId;
            }
            set
            {
                Set("lGuildId", ref _lGuildId, value);
            }
        }

        long lLastTime;
        long _lSid;
        public long lSid {
            get
            {
                return _lSid;
            }
            set
            {
                Set("lSid", ref _lSid, value);
            }
        }

        /// <summary>
        /// Holds the full channel list, while vAssoItems holds only the part handed to the UI so
        /// far.
        /// </summary>
        List<AssoItem> _vAssoItemsAll = new List<AssoItem>();
        ObservableCollection<AssoItem> _vAssoItems = new ObservableCollection<AssoItem>();
        public ObservableCollection<AssoItem> vAssoItems {
            get
            {
                return _vAssoItems;
            }
            set
            {
                Set("vAssoItems", ref _vAssoItems, value);
            }
        }

        bool _bPopupVisible = false;
        public bool bPopupVisible {
            get
            {
                return _bPopupVisible;
            }
            set
            {
                Set("bPopupVisible", ref _bPopupVisible, value);
            }
        }
        int _guildLevel = 0;
        public int GuildLevel {
            get
            {
                return _guildLevel;
            }
            set
            {
                Set("GuildLevel", ref _guildLevel, value);
            }
        }
        string _sAssociationName = "";
        public string sAssociationName {
            get
            {
                return _sAssociationName;
            }
            set
            {
                Set("sAssociationName", ref _sAssociationName, value);
            }
        }
        string _sDesc = "";
        public string sDesc {
            get
            {
                return _sDesc;
            }
            set
            {
                Set("sDesc", ref _sDesc, value);
            }
        }
        string _sAssoLogo = "";
        public string sAssoLogo {
            get
            {
                return _sAssoLogo;
            }
            set
            {
                Set("sAssoLogo", ref _sAssoLogo, value);
            }
        }
        long _lAssociationNo = 0;
        public long lAssociationNo
        {
            get
            {
                return _lAssociationNo;
            }
            set
            {
                Set("lAssociationNo", ref _lAssociationNo, value);
            }
        }

        GalaSoft.MvvmLight.Command.RelayCommand<object> _switchLivingCmd;
        public GalaSoft.MvvmLight.Command.RelayCommand<object> SwitchLivingCmd
        {
            get
            {
                // The command is created on first access and reused after that.
                return _switchLivingCmd ?? (_switchLivingCmd = new GalaSoft.MvvmLight.Command.RelayCommand<object>((obj) => {
                    try
                    {
                        // The popup is closed before the argument is checked, so a click whose
                        // parameter is not an AssoItem still closes it.
                        bPopupVisible = false;
                        AssoItem extInfo = obj as AssoItem;
                        if (extInfo == null)
                        {
                            return;
                        }
                        global::MsgBus.CenterInfo.Instance().SwitchRoom(extInfo.lPid, extInfo.lChannelId, extInfo.lSubchannel, "");
                    }
                    catch
                    { }
                }));
            }
        }

        internal void ReqGuildInfo(long pid, long sid)
        {
            try
            {
                // A repeated call for the pid already stored is ignored, so no second request is
                // sent.
                if (lCurPid == pid)
                {
                    return;
                }
                // Stored before sending because the callback looks up lCurPid in the response map
                // rather than receiving the pid.
                lCurPid = pid;
                lSid = sid;
                ZENTERIX.GetGuildIdReq req = new ZENTERIX.GetGuildIdReq();
                req.vPids = new List<long>();
                req.vPids.Add(pid);
                req.tId = global::MsgBus.CenterInfo.Instance().UserId();
                MessageBus.CmdNet.TafReq tReq = new MessageBus.CmdNet.TafReq();
                tReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetGuildIdReq>(req, "guildui", "getGuildId");
                tReq.act = new Action<UniPacket>(OnCallbackGuild);
                MessageBus.NetImpl.Impl.NetRequest(tReq);
            }
            catch
            { }
        }

        void OnCallbackGuild(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                ZENTERIX.GetGuildIdRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetGuildIdRsp>(pack);
                if (rsp == null)
                {
                    return;
                }
                // The lookup uses lCurPid at callback time, so if a newer ReqGuildInfo has run in
                // between, the newer pid is looked up.
                if (rsp.mPid2GuildIds != null && rsp.mPid2GuildIds.Count > 0 && rsp.mPid2GuildIds.ContainsKey(lCurPid))
                {
                    lGuildId = rsp.mPid2GuildIds[lCurPid];
                    // Example: pid 100 mapping to guild 200 sets lCurPid to 200 and requests base
                    // info for 200. A mapping to 0, or to 100 itself, stores lGuildId and sends no
                    // second request.
                    if (lGuildId > 0 && lCurPid != lGuildId)  //如果协会主播和当前播放主播不一致
                    {
                        lCurPid = lGuildId;
                        ReqGuildInfoByGuildId(lGuildId);
                    }  
                }
            }
            catch
            { }
        }

        void ReqGuildInfoByGuildId(long guildId)
        {
            try
            {
                ZENTERIX.GetGuildBaseReq req = new ZENTERIX.GetGuildBaseReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lGuildId = guildId;

                

                MessageBus.CmdNet.TafReq tReq = new MessageBus.CmdNet.TafReq();
                tReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetGuildBaseReq>(req, "guildui", "getGuildBase");
                tReq.act = new Action<UniPacket>(OnCallReqGuildBase);
                MessageBus.NetImpl.Impl.NetRequest(tReq);
            }
            catch
            {
            }
        }

        void OnCallReqGuildBase(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                ZENTERIX.GetGuildBaseRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetGuildBaseRsp>(pack);
                if (rsp == null || rsp.tInfo == null)
                {
                    return;
                }
                GuildLevel = rsp.tInfo.iGuildType;
                sAssociationName = rsp.tInfo.sName;
                sAssoLogo = rsp.tInfo.sLogo;
                lAssociationNo = rsp.tInfo.lGuildNo;
                // The fixed prefix is added only when a description exists; otherwise sDesc
                // becomes empty.
                sDesc = string.IsNullOrEmpty(rsp.tInfo.sDesc) ? "" : ("简介：" + rsp.tInfo.sDesc);
            }
            catch
            {
            }
        }

        internal void ReqLivingInfoByChannel()
        {
            try
            {
                // DateTime ticks are 100 ns, so 3000000000 ticks is 300 seconds. A repeat call for
                // the same pid within 5 minutes is dropped, but a different pid is requested at
                // once.
                if (DateTime.Now.Ticks - lLastTime <= 3000000000 && lCurPid == lLastPid)
                {
                    return;
                }
                // Pid and time are recorded before the request is sent, so a request that gets no
                // answer still blocks a retry for the same pid during the window.
                lLastPid = lCurPid;
                lLastTime = DateTime.Now.Ticks;
                ZENTERIX.GetLivingInfoByChannelReq req = new ZENTERIX.GetLivingInfoByChannelReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId();
                // The channel ids come from LiveInfoVM, not from lSid on this class.
                req.lTopSid = LiveInfoVM.Instance().lCurTid;
                req.lSubSid = LiveInfoVM.Instance().lCurSid;
                MessageBus.CmdNet.TafReq tReq = new MessageBus.CmdNet.TafReq();
                tReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetLivingInfoByChannelReq>(req, "liveui", "getLivingInfoByChannel");
                tReq.act = new Action<UniPacket>(OnCallReqChannel);
                MessageBus.NetImpl.Impl.NetRequest(tReq);
            }
            catch
            { }
        }

        void OnCallReqChannel(UniPacket pack)
        {
            try
            {
                ZENTERIX.GetLivingInfoByChannelRsp rep = WupHelper.PacketToResp<ZENTERIX.GetLivingInfoByChannelRsp>(pack);
                if (rep == null)
                {
                    return;
                }
                List<AssoItem> vLivings = new List<AssoItem>();
                foreach (ZENTERIX.GameLiveInfo t in rep.vGameLiveInfo)
                {
                    AssoItem item = new AssoItem()
                    {
                        iGameId = t.iGameId,
                        lPid = t.lUid,
                        lChannelId = t.lChannelId,
                        lSubchannel = t.lSubchannel,
                        sNick = t.sNick,
                        sLiveDesc = t.sLiveDesc,
                        sPopularity = t.iAttendeeCount.ToString(),
                        sAvatar = t.sAvatarUrl,
                        sVideoCaptureUrl = t.sVideoCaptureUrl,
                        sGameName = t.sGameName
                    };
                    vLivings.Add(item);
                }
                // A default-constructed AssoItem is appended after the live rooms, so it counts
                // toward the size of each page like any other item.
                vLivings.Add(new AssoItem());
                _vAssoItemsAll = vLivings;
                
                //list数据不全部放，界面只展示部分，_vAssoItemsAll备用，滚动加载
                var vAssoTempUi = new ObservableCollection<AssoItem>();
                foreach(var item in _vAssoItemsAll)
                {
                    vAssoTempUi.Add(item);
                    if(vAssoTempUi.Count >= 10)
                    {
                        break;
                    }
                }
                // The bound collection is replaced as a whole on the UI thread.
                // AssoItem.UpdateDict runs only after the new collection is in place.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        vAssoItems = new ObservableCollection<AssoItem>(vAssoTempUi);
                        AssoItem.UpdateDict();
                    }
                    catch { }
                });
            }
            catch
            { }
        }

        public void IncreaseRecommendLiveVideoListUI()
        {
            try
            {
                // Returns once everything in _vAssoItemsAll is already shown.
                if (_vAssoItemsAll.Count <= vAssoItems.Count)
                {
                    return;
                }
                //每次增加10个video显示
                List<AssoItem> vTemp = new List<AssoItem>();
                // Starts at the count already shown. Example: with 26 items and 10 shown, items 10
                // to 19 are queued. The next call queues items 20 to 25, and after that the early
                // return applies.
                for (int i = vAssoItems.Count; i < _vAssoItemsAll.Count && vTemp.Count < 10; i++)
                {
                    vTemp.Add(_vAssoItemsAll[i]);
                }
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        foreach(var item in vTemp)
                        {
                            vAssoItems.Add(item);
                        }
                    }
                    catch (Exception ex)
                    { }
                });
            }
            catch (Exception ex)
            { }
        }
    }
}
