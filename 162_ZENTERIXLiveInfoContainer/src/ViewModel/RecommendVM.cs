/*
 * Supplies the recommended-room list and the subscribed-room list for a live-room panel, as one
 * shared instance reached through Instance(). ReqRecommend and ReqSubscribeVideoList build packed
 * requests and hand them to NetImpl. Their response callbacks turn the reply items into LivingItem
 * or SubscribeVideoInfo rows, then replace the bound collections on the UI thread. Both requests
 * compare iGameId with iLastGameId, which only ReqRecommend updates. Each skips sending when the
 * game is unchanged and its own last-request tick value is under 10 minutes old. The switch
 * commands take a row from a list, ask CenterInfo to change room, record the new presenter in
 * lCurPid and post a click event.
 */
using System;
using System.Linq;
using System.Web;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ZENTERIX;
using Zenterix.LiveInfoContainer.Model;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdVideo;
using MsgBus;
using Wup;

namespace Zenterix.LiveInfoContainer.ViewModel
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using GalaSoft.MvvmLight.Threading;

    class RecommendVM : ViewModelBase
    {
        string _sGameName = "推荐直播";
        public string sGameName
        {
            get { return _sGameName; }
            set { base.Set(() => this.sGameName, ref _sGameName, value); }
        }

        int _nVideoListVisibleType = 0;
        public int nVideoListVisibleType
        {
            get { return _nVideoListVisibleType; }
            set { base.Set(() => this.nVideoListVisibleType, ref _nVideoListVisibleType, value); }
        }

        /// <summary>
        /// Pid of the presenter whose room the panel treats as current. It is set from
        /// CenterInfo.lRoomPid by each ReqRecommend that passes the throttle, and from the row
        /// chosen by a switch command.
        /// </summary>
        long _lCurPid = 0;
        public long lCurPid
        {
            get { return _lCurPid; }
            set { base.Set(() => this.lCurPid, ref _lCurPid, value); }
        }

        int _iGameId = 0;
        public int iGameId
        {
            get { return _iGameId; }
            set { base.Set(() => this.iGameId, ref _iGameId, value); }
        }

        /// <summary>
        /// Game id of the last recommendation request that went out. The value -1 means none yet,
        /// so the first ReqRecommend is not throttled even when iGameId is 0.
        /// </summary>
        int iLastGameId = -1;
        /// <summary>
        /// Tick value read by the subscription throttle. The ActUpdateSubscribe handler resets it
        /// to 0, which makes the elapsed time far larger than the 10-minute window.
        /// </summary>
        long lLastReqSubscribeListTime = 0;

        internal List<LivingItem> vLivingInfoTemp = null;

        /// <summary>
        /// Bound list of recommended rooms. It is replaced whole, not edited in place, so the
        /// binding sees one property change per response.
        /// </summary>
        ObservableCollection<LivingItem> _vLivingInfo = new ObservableCollection<LivingItem>();
        public ObservableCollection<LivingItem> vLivingInfo
        {
            get { return _vLivingInfo; }
            set { base.Set(() => this.vLivingInfo, ref _vLivingInfo, value); }
        }

        /// <summary>
        /// Bound list of live subscribed rooms, replaced whole by each successful subscription
        /// response.
        /// </summary>
        ObservableCollection<SubscribeVideoInfo> _vSubscribeVideoList = new ObservableCollection<SubscribeVideoInfo>();
        public ObservableCollection<SubscribeVideoInfo> vSubscribeVideoList
        {
            get { return _vSubscribeVideoList; }
            set { base.Set(() => this.vSubscribeVideoList, ref _vSubscribeVideoList, value); }
        }

        static RecommendVM _instance = null;
        static object LockInstance = new object();
        /// <summary>
        /// Creates the single instance lazily with double-checked locking. The second null test
        /// inside the lock stops two threads that both saw null from each building an instance, and
        /// each instance would add its own CenterInfo handlers.
        /// </summary>
        public static RecommendVM Instance()
        {
            if (null == _instance)
            {
                lock (LockInstance)
                {
                    if (null == _instance)
                    {
                        _instance = new RecommendVM();
                    }
                }
            }

            return _instance;
        }

        /// <summary>
        /// Tick value of the last recommendation request that passed the throttle; the starting 0
        /// lets the first call through.
        /// </summary>
        long lLastTime = 0;

        /// <summary>
        /// Private, so callers go through Instance(). Reads the login state once, then keeps bLogin
        /// in step with CenterInfo's login events. A subscription change clears the subscription
        /// throttle time so that the next list request is sent.
        /// </summary>
        private RecommendVM()
        {
            this.bLogin = CenterInfo.Instance().bLogined;

            CenterInfo.Instance().ActLoginState += (lUid, bLogin) =>
            {
                this.bLogin = bLogin;
            };

            CenterInfo.Instance().ActUpdateSubscribe += (bSubscribe) =>
            {
                this.lLastReqSubscribeListTime = 0;
            };
        }

        ~RecommendVM()
        {
        }

        /// <summary>
        /// Splits the query part of an action string into name/value pairs. For
        /// "x?channelid=12&amp;subid=34&amp;liveuid=56" it yields channelid→12, subid→34 and
        /// liveuid→56. Null or empty input, no '?', or more than one '?' gives an empty map, and a
        /// pair with no '=' or with two '=' is skipped. Values are not URL-decoded. A repeated name
        /// makes Add throw, and the catch then returns the pairs gathered before it.
        /// </summary>
        Dictionary<string, string> _analysisActionString(string sAction)
        {
            var dict = new Dictionary<string, string>();
            try
            {
                if (null == sAction || sAction.Length == 0)
                {
                    return dict;
                }

                char c = '?';

                if (!sAction.Contains("?"))
                {
                    return dict;
                }

                var vSufSuf = sAction.Split(c);
                if (null == vSufSuf || vSufSuf.Length != 2)
                {
                    return dict;
                }

                c = '&';
                var vSuf = vSufSuf[1].Split(c);
                if (null == vSuf || vSuf.Length == 0)
                {
                    return dict;
                }

                c = '=';
                foreach (var v in vSuf)
                {
                    if (v.Contains("="))
                    {
                        var vv = v.Split(c);
                        if (null != vv && vv.Length == 2)
                        {
                            dict.Add(vv[0], vv[1]);
                        }
                    }
                }
            }
            catch (System.Exception e1)
            {
            }

            return dict;

        }


        /// <summary>
        /// Copies cover, title, nick and avatar from a recommendation item. Channel, subchannel and
        /// presenter ids come from the action string's channelid, subid and liveuid values, and a
        /// value that does not parse as long leaves its field at the default. The text of the first
        /// corner mark at position 4 becomes sPopularity, but only when the action string yielded
        /// at least one pair. Returns null if anything else throws.
        /// </summary>
        LivingItem MakeRecItem(UserRecItem v)
        {
            LivingItem r = null;
            try
            {
                r = new LivingItem();

                r.sVideoCaptureUrl = v.sCoverUrl;
                r.sLiveDesc = v.sTitle;
                r.sNick = v.sNickName;
                r.sAvatar = v.sAvatar;

                var dict = _analysisActionString(v.sAction);
                if (null != dict && dict.Count != 0)
                {
                    if (dict.ContainsKey("channelid"))
                    {
                        try
                        {
                            r.lChannelId = long.Parse(dict["channelid"].ToString());
                        }
                        catch { }
                    }

                    if (dict.ContainsKey("subid"))
                    {
                        try
                        {
                            r.lSubchannel = long.Parse(dict["subid"].ToString());
                        }
                        catch { }
                    }

                    if (dict.ContainsKey("liveuid"))
                    {
                        try
                        {
                            r.lPid = long.Parse(dict["liveuid"].ToString());
                        }
                        catch { }
                    }

                    if (null != v.vCornerMarks)
                    {
                        foreach (var vv in v.vCornerMarks)
                        {
                            if (vv.iPos == 4)
                            {
                                r.sPopularity = vv.sText;
                                break;
                            }
                        }
                    }
                }
            }
            catch { return null; }
            return r;
        }

        /// <summary>
        /// Requests page 0 of the recommendation list for iGameId. The guard works in ticks:
        /// 6000*1000*1000 ticks of 100 ns is 600 seconds, so the same game is queried again at most
        /// once every 10 minutes, while a different game id goes through at once. Time and game id
        /// are recorded before sending, so a failed or empty response still starts the window.
        /// </summary>
        internal void ReqRecommend()
        {
            try
            {
                long lTm = DateTime.Now.Ticks - lLastTime;
                if (lTm <= 6000 * 1000 * 1000L && iGameId == iLastGameId)
                {
                    CommImpl.Impl.PostMessage(new TafLog(
                            string.Format(
                                " getPcRecListByGame ReqRecommend. lTm={0} <=6000000000,iGameId={1},iLastGameId={2},不符合再次查询条件，返回"
                                , lTm
                                , iGameId
                                , iLastGameId)));
                    return;
                }

                lLastTime = DateTime.Now.Ticks;
                iLastGameId = iGameId;

                // Records the room the user is in when the request goes out.
                lCurPid = CenterInfo.Instance().lRoomPid;

                UserRecListReq reqSub = new UserRecListReq();
                reqSub.tId = CenterInfo.Instance().UserId();
                // Empty context and location, content type 0 and no tag filter, so only the game
                // id narrows the request.
                reqSub.vContext = new List<byte>();
                reqSub.iContentType = 0;
                reqSub.iGameId = iGameId;
                reqSub.tLocation = new LocationPos();
                reqSub.sFilterTagId = "";

                PcUserRecListReq reqAll = new PcUserRecListReq();
                reqAll.iPage = 0;
                reqAll.tSubReq = reqSub;

                CommImpl.Impl.PostMessage(new TafLog(" getPcRecListByGame req begin"));

                TafReq req = new TafReq();
                req.Pack = WupHelper.MakeupPacket(reqAll, "mobileui", "getPcRecListByGame");
                req.act = (pk) =>
                {
                    try
                    {
                        // Runs on the network callback thread. A missing response or sub-response
                        // is logged as an error and leaves the current list as it is.
                        var rspAll = WupHelper.PacketToResp<PcUserRecListRsp>(pk);
                        if (null == rspAll || null == rspAll.tSubRsp)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(" getPcRecListByGame rsp null || rsp.tSubRsp  null", true));
                            return;
                        }

                        CommImpl.Impl.PostMessage(new TafLog(" getPcRecListByGame req back"));

                        var vLivingInfoTemp = new List<LivingItem>();

                        // Keeps at most 40 rows. Only items of content type 1 count, and one that
                        // MakeRecItem rejects does not use up a slot. With 50 valid type-1 items,
                        // the first 40 are kept.
                        int iMaxCount = 40;
                        foreach (var v in rspAll.tSubRsp.vItems)
                        {

                            if (v == null || v.iContentType != 1)
                            {
                                continue;
                            }

                            if (iMaxCount <= 0)
                            {
                                break;
                            }

                            var recItem = MakeRecItem(v);
                            if (null != recItem)
                            {
                                iMaxCount--;
                                vLivingInfoTemp.Add(recItem);
                            }
                        }

                        // The list is filled on the network callback thread, but the bound
                        // collection is replaced on the UI thread. vLivingInfoTemp is cleared and
                        // set to null only after the copy. Each response fills its own temp list.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            this.vLivingInfo = new ObservableCollection<LivingItem>(vLivingInfoTemp);

                            if (vLivingInfoTemp.Count > 0)
                            {
                                // LivingItem.UpdateDict runs only when the new list has rows, so
                                // an empty response clears the panel without calling it.
                                LivingItem.UpdateDict();
                                vLivingInfoTemp.Clear();
                            }

                            vLivingInfoTemp = null;
                        });
                    }
                    catch (Exception e1)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format(" getPcRecListByGame req .Excption={0}", e1.ToString()), true));
                    }
                };

                NetImpl.Impl.NetRequest(req);
            }
            catch { }

        }

        /// <summary>
        /// Fetches the user's subscriptions and keeps those that are live. The request is skipped
        /// when lLastReqSubscribeListTime is inside the 10-minute window and iGameId still equals
        /// the id last used by ReqRecommend. On a null response the method calls itself with the
        /// count raised by one, until the count reaches the maximum. Each retry passes the same
        /// guard again, and any exception ends the attempt silently.
        /// </summary>
        void ReqSubscribeVideoListWithRetry(int _nCurrentRetryCount, int _nMaxRetryCount)
        {
            try
            {
                if (DateTime.Now.Ticks - this.lLastReqSubscribeListTime <= 6000 * 1000 * 1000L && this.iGameId == this.iLastGameId)
                {
                    return;
                }

                var req = new SubscribeToListReq()
                {
                    tId = CenterInfo.Instance().UserId(),
                    tFrom = new Subscriber() { iType = 1, sKey = CenterInfo.Instance().UserId().lUid.ToString()
                    },
                };
                var tafReq = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "huyauserui", "getSubscribeToUserList"),
                    act = (obj) =>
                    {
                        try
                        {
                            var rsp1 = WupHelper.PacketToResp<SubscribeToUserListRsp>(obj);

                            if (rsp1 == null)
                            {
                                // With the default maximum of 3, two failures raise the count to 1
                                // and then 2 and each retries, and the third failure stops. At
                                // most three requests go out.
                                _nCurrentRetryCount++;
                                if (_nCurrentRetryCount < _nMaxRetryCount)
                                {
                                    this.ReqSubscribeVideoListWithRetry(_nCurrentRetryCount, _nMaxRetryCount);
                                }
                                return;
                            }

                            ObservableCollection<SubscribeVideoInfo> vTempList = new ObservableCollection<SubscribeVideoInfo>();

                            // Keeps only live entries whose source type is not 10, capped at 60.
                            // The list is built off the UI thread and assigned whole on it.
                            foreach (var v in from v in rsp1.vSubscribers where (v.bLiving == true && v.tLive.iSourceType != 10) select v)
                            {
                                if (vTempList.Count >= 60)
                                    break;
                                // Channel and subchannel are copied into both lTid/lSid and
                                // lChannelId/lSubchannel.
                                vTempList.Add(new SubscribeVideoInfo()
                                              {
                                                  lPid = v.tLive.lUid,
                                                  lTid = v.tLive.lChannelId,
                                                  lSid = v.tLive.lSubchannel,
                                                  lChannelId = v.tLive.lChannelId,
                                                  lSubchannel = v.tLive.lSubchannel,
                                                  bLiving = v.bLiving,
                                                  sName = v.tLive.sNick,
                                                  sLivingDesc = v.tLive.sLiveDesc,
                                                  sGameName = v.tLive.sGameName,
                                                  iAttendantCount = v.tLive.iAttendeeCount,
                                                  sCoverImageUrl = v.tLive.sVideoCaptureUrl
                                              });
                            }

                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    this.vSubscribeVideoList = vTempList;
                                }
                                catch
                                {

                                }
                            });
                        }
                        catch
                        {

                        }
                    }
                };

                NetImpl.Impl.NetRequest(tafReq);
            }
            catch {}
        }


        /// <summary>
        /// Starts the retry chain at count 0. nMaxRetryCount is the attempt limit, counting the
        /// first request.
        /// </summary>
        public void ReqSubscribeVideoList(int nMaxRetryCount = 3)
        {
            ReqSubscribeVideoListWithRetry(0, nMaxRetryCount);
        }


        public bool bLogin
        {
            get { return _bLogin; }
            set { base.Set(() => this.bLogin, ref _bLogin, value); }
        }

        RelayCommand<object> _switchLiveCmd;
        bool _bLogin = false;
        bool _bIsLiveRoomReplay = false;

        public bool bIsLiveRoomReplay
        {
            get { return _bIsLiveRoomReplay; }
            set { base.Set(() => this.bIsLiveRoomReplay, ref _bIsLiveRoomReplay, value); }
        }

        /// <summary>
        /// Created on first read and then reused. SwitchLive returns early for anything that is not
        /// a LivingItem, but the click event is still posted in that case.
        /// </summary>
        public RelayCommand<object> SwitchLiveCmd
        {
            get
            {
                return _switchLiveCmd
                 ?? (_switchLiveCmd = new RelayCommand<object>(
                                    (obj) =>
                                    {
                                        try
                                        {
                                            SwitchLive(obj);

                                            CommImpl.Impl.PostMessage(new ClickEvent()
                                            {
                                                sEventKey = "Audience/LiveRoom/Category/List/Anchor",
                                            });

                                        }
                                        catch { }
                                    }));
            }
        }

        /// <summary>
        /// Asks CenterInfo to move to the row's room, passing an empty fourth argument, and marks
        /// its presenter as current. A parameter that is not a LivingItem is ignored.
        /// </summary>
        private void SwitchLive(object obj)
        {
            LivingItem item = obj as LivingItem;
            if (null == item)
            {
                return;
            }

            CenterInfo.Instance().SwitchRoom(item.lPid, item.lChannelId, item.lSubchannel, "");
            lCurPid = item.lPid;
        }

        RelayCommand<object> _switchLiveFromVideoToolBarCmd;
        /// <summary>
        /// Same switch as SwitchLiveCmd. The click event key depends on whether the room is in
        /// full-screen mode when the command runs.
        /// </summary>
        public RelayCommand<object> SwitchLiveFromVideoToolBarCmd
        {
            get
            {
                return _switchLiveFromVideoToolBarCmd
                 ?? (_switchLiveFromVideoToolBarCmd = new RelayCommand<object>(
                                    (obj) =>
                                    {
                                        try
                                        {
                                            SwitchLive(obj);

                                            CommImpl.Impl.PostMessage(new ClickEvent()
                                                           {
                                                               sEventKey = CenterInfo.Instance().bRoomFullScreen ?
                                                                "audience/liveroom/fullscreen/category/anchor" :
                                                                "audience/liveroom/videoarea/category/list/anchor",
                                                           });
                                        }
                                        catch { }
                                    }));
            }
        }

        RelayCommand<object> _switchSubscribeLiveCmd;
        /// <summary>
        /// Switches to a subscribed room. Unlike SwitchLiveCmd, it posts the click event only when
        /// the parameter is a SubscribeVideoInfo.
        /// </summary>
        public RelayCommand<object> SwitchSubscribeLiveCmd
        {
            get
            {
                return _switchSubscribeLiveCmd
                 ?? (_switchSubscribeLiveCmd = new RelayCommand<object>(
                                    (obj) =>
                                    {
                                        try
                                        {
                                            SubscribeVideoInfo item = obj as SubscribeVideoInfo;
                                            if (null != item)
                                            {
                                                CenterInfo.Instance().SwitchRoom(item.lPid, item.lChannelId, item.lSubchannel, "");
                                                lCurPid = item.lPid;

                                                CommImpl.Impl.PostMessage(new ClickEvent()
                                                {
                                                    sEventKey = "Audience/LiveRoom/Fullscreen/Subscribe/Anchor",
                                                });
                                            }

                                        }
                                        catch { }
                                    }));
            }
        }

        /// <summary>
        /// One row of the subscription list. Its members are plain auto-properties that raise no
        /// change notification, so they are filled once, when the row is built.
        /// </summary>
        internal class SubscribeVideoInfo : ViewModelBase
        {
            public string sCoverImageUrl { get; set; } = "";
            public string sName { get; set; } = "";
            public string sLivingDesc { get; set; } = "";
            public long lPid { get; set; }
            public string sGameName { get; set; } = "";
            public int iAttendantCount { get; set; }
            public bool bLiving { get; set; }
            public long lTid { get; set; }
            public long lSid { get; set; }

            public long lChannelId { get; set; }

            public long lSubchannel { get; set; }
        }
    }
}
