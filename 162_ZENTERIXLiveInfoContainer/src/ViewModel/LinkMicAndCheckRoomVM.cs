/*
 * Keeps three presenter lists for a live room in one shared view model: link-mic partners,
 * multi-team PK members and check-room peers. It fills them from server requests and from pushed
 * notices. The private constructor, run once through Instance, registers room-change and no-live
 * handlers on CenterInfo. Those handlers and LinkMicCtrlVisibleStateChanged send the three
 * requests, and their callbacks, like the Do*Notice entry points, filter and cap entries and then
 * replace the collections on the UI thread. bFirstInit and _bGridVisible decide when a reload is
 * due, and a non-empty PK list clears the link-mic list and blocks later link-mic updates.
 */
#region Using directives

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.LiveInfoContainer.Model;
using Zenterix.MessageBus;
using MsgBus;
using MsgBus.LocalCenter;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

#endregion Using directives

namespace Zenterix.LiveInfoContainer.ViewModel
{
    /// <summary>
    /// Reached only through Instance, because the constructor is private and registers CenterInfo
    /// handlers, which must happen once.
    /// </summary>
    class LinkMicAndCheckRoomVM : ViewModelBase
    {
        /// <summary>
        /// Link-mic partners, at most 4, excluding the current room; replaced as a whole on the UI
        /// thread rather than edited in place, except for Clear calls.
        /// </summary>
        private ObservableCollection<ZENTERIX.LMPresenterInfo> _vlinkMicPresenterInfo = new ObservableCollection<ZENTERIX.LMPresenterInfo>();
        public ObservableCollection<ZENTERIX.LMPresenterInfo> vLinkMicPresenterInfo
        {
            get { return _vlinkMicPresenterInfo; }
            set { 
                Set(nameof(vLinkMicPresenterInfo), ref _vlinkMicPresenterInfo, value);
            }
         }

        /// <summary>
        /// PK members, at most 6 across both teams; while this holds any entries, link-mic updates
        /// are dropped.
        /// </summary>
        private ObservableCollection<PKPresenterInfo> _vPKPresenterInfo = new ObservableCollection<PKPresenterInfo>();
        public ObservableCollection<PKPresenterInfo> vPKPresenterInfo
        {
            get { return _vPKPresenterInfo; }
            set {
                Set(nameof(vPKPresenterInfo), ref _vPKPresenterInfo, value);
            }
        }

        /// <summary>
        /// True while the lists still need loading for the current room; set on room enter or
        /// leave, loss of the live stream and DoEnd, and cleared once the three requests have been
        /// sent.
        /// </summary>
        public bool bFirstInit { get; set; } = true;

        /// <summary>
        /// Last visibility passed to LinkMicCtrlVisibleStateChanged; when false, a room change only
        /// clears the lists and defers loading until the control is shown.
        /// </summary>
        private bool _bGridVisible = true;


        /// <summary>
        /// Maps a destination room pid to the room pid that called ReqCheckRoomEnter for it, so a
        /// host room can show only the client that came from that room.
        /// </summary>
        private Dictionary<long, long> _dicCheckRoomPipeline = new Dictionary<long, long>();

        /// <summary>
        /// Check-room peers for the current room, chosen by _updateCheckRoomList as hosts or as
        /// clients depending on the current room's role.
        /// </summary>
        private ObservableCollection<ZENTERIX.CRPresenterInfo> _vCheckRoomUiList = new ObservableCollection<ZENTERIX.CRPresenterInfo>();
        public ObservableCollection<ZENTERIX.CRPresenterInfo> vCheckRoomUiList
        {
            get { return _vCheckRoomUiList; }
            set { Set(nameof(vCheckRoomUiList), ref _vCheckRoomUiList, value); }
        }
        private LinkMicAndCheckRoomVM()
        {
            #region 互动中心
            // Handles room switches; changes flagged as anchor-side are ignored.
            CenterInfo.Instance().Register((LocalCenterDefine)LocalCenterDefine.NOTIFY_ROOM_CHANGED, (obj) =>
            {
                var p = obj as NotifyRoomChanged;
                if (obj == null) return;
                if (p.bAnchor) return;
                if (p.bEnter)
                {
                    bFirstInit = true;
                    // Hidden control: empty the lists so stale data is not shown, and return with
                    // bFirstInit still true so LinkMicCtrlVisibleStateChanged loads later.
                    if (!_bGridVisible)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            vCheckRoomUiList.Clear();
                            vLinkMicPresenterInfo.Clear();
                            vPKPresenterInfo.Clear();
                        });

                        return;
                    }

                    // The PK list is emptied first so the fresh link-mic response is not blocked
                    // by the previous room's PK members.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        vPKPresenterInfo.Clear();
                    });
                    _reqCurCheckRoomInfo();
                    _reqGetLinkMicPresenterInfo();
                    _reqGetTeamPKInfo();
                    bFirstInit = false;
                }
                else
                {
                    // Leaving a room only marks a reload as due; the lists are left as they are
                    // until the next enter.
                    bFirstInit = true;

                }
            });


            // Fired when the live stream stops: link-mic and PK lists are emptied and client
            // entries are removed from the check-room list, while host entries stay.
            CenterInfo.Instance().Register((LocalCenterDefine)LocalCenterDefine.NOTIFY_NO_LIVEING_INFO, (obj) =>
            {
                try
                {
                    if (!(obj is NotifyNoLivingInfo bInfo))
                        return;
                    bFirstInit = true;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        vLinkMicPresenterInfo.Clear();
                        vPKPresenterInfo.Clear();
                        //host断流，清空连麦和点对点互动
                        //移除客户的位置
                        for (int i = vCheckRoomUiList.Count - 1; i >= 0; i--)
                        {
                            if (vCheckRoomUiList[i].iType == ZENTERIX.ECRType.E_CK_CLIENT)
                            {
                                vCheckRoomUiList.RemoveAt(i);
                            }
                        }

                    });
                }
                catch { }

            });
            #endregion
        }

        /// <summary>
        /// Asks the revenueui service for the multi-team PK panel of the current room; the reply
        /// arrives in _onReqGetTeamPKInfoAction through the three-argument act3 callback, and any
        /// exception while building or sending is swallowed.
        /// </summary>
        private void _reqGetTeamPKInfo()
        {
            try
            {
                ZENTERIX.GetMultiPKPanelInfoReq req = new ZENTERIX.GetMultiPKPanelInfoReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lPid = CenterInfo.Instance().lRoomPid;
                var tafReq = new global::Zenterix.MessageBus.CmdNet.TafReq();
                var packet = Wup.WupHelper.MakeupPacket(req, "revenueui", "getMultiPKPanelInfo");
                tafReq.Pack = packet;
                tafReq.act3 += this._onReqGetTeamPKInfoAction;
                NetImpl.Impl.NetRequest(tafReq);
                var log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("tId.lUid={0},lpid={1}", req.tId.lUid, req.lPid));
                CommImpl.Impl.PostMessage(log);
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Builds the PK list from the reply: members of the current room and members without an
        /// avatar are skipped, the left team gives at most 3, and the right loop stops when the
        /// total reaches 6. For example, if the left team yields only 1 member, the right team can
        /// add up to 5.
        /// </summary>
        private void _onReqGetTeamPKInfoAction(Wup.UniPacket obj, object o, int ret)
        {
            try
            {
                if (obj == null) return;
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetMultiPKPanelInfoRsp>(obj);
                if (rsp == null || rsp.tInfo == null)
                {
                    var log = new Zenterix.MessageBus.CmdLog.TafLog("GetMultiPKPanelInfoRsp is empty");
                    CommImpl.Impl.PostMessage(log);
                    return;
                }
                /*load teampk uidlist*/
                var vTemp = new ObservableCollection<PKPresenterInfo>();
                foreach (var info in rsp.tInfo.tLeftTeam.vMemberInfo)
                {
                    if (info.lPid != CenterInfo.Instance().lRoomPid && info.sAvatarUrl.Length != 0)
                    {
                        var model = new PKPresenterInfo(rsp.tInfo.tLeftTeam.sTeamName, info);
                        vTemp.Add(model);
                        if (vTemp.Count >= 3)
                            break;
                    }
                }

                foreach (var info in rsp.tInfo.tRightTeam.vMemberInfo)
                {
                    if (info.lPid != CenterInfo.Instance().lRoomPid && (info.sAvatarUrl.Length != 0))
                    {
                        var model = new PKPresenterInfo(rsp.tInfo.tRightTeam.sTeamName, info);
                        vTemp.Add(model);
                        if (vTemp.Count >= 6)
                            break;
                    }
                }

                // Swapping in the new collection raises a change notification through Set; a
                // non-empty PK list then clears link-mic partners, because both cannot be shown at
                // once.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    vPKPresenterInfo = vTemp;
                    if (vPKPresenterInfo.Count > 0)
                    {
                        vLinkMicPresenterInfo.Clear();
                    }

                });
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Called by the view when the link-mic area is shown or hidden; the first time it becomes
        /// visible after a reset, all three lists are requested once and bFirstInit is cleared so
        /// later toggles do not request again.
        /// </summary>
        public void LinkMicCtrlVisibleStateChanged(bool bVisible)
        {
            _bGridVisible = bVisible;
            if (bVisible && bFirstInit)
            {
                _reqCurCheckRoomInfo();
                _reqGetLinkMicPresenterInfo();
                _reqGetTeamPKInfo();
                bFirstInit = false;
            }
        }

        private static LinkMicAndCheckRoomVM _instance = null;
        private static object LockInstance = new object();

        /// <summary>
        /// Double-checked locking: the outer check avoids the lock once created, and the inner
        /// check stops two threads that both saw null from each building an instance and
        /// registering the handlers twice.
        /// </summary>
        public static LinkMicAndCheckRoomVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new LinkMicAndCheckRoomVM();
                    }
                }
            }
            return _instance;
        }

        #region 接收互动信息
        internal void EnterRoom()
        {
        }

        /// <summary>
        /// GetCurCheckRoomStatus 返回的当前点对点互动状态（至少两个成员）
        /// CheckRoomStatusNotice 返回的当前点对点互动状态（至少两个成员）
        /// 区分出来3种：
        /// 1. 当前房间是点对点互动的主持方，只显示从本房间进入的客户成员
        /// 2. 当前房间是点对点互动的客户方，只显示主持方成员
        /// 3. 当前房间不在点对点互动中，清空显示并移除记录
        /// </summary>
        /// <param name="CheckRoomList"></param>
        private void _updateCheckRoomList(List<ZENTERIX.CRPresenterInfo> CheckRoomList)
        {
            // Room that entered the current room through ReqCheckRoomEnter; stays 0 when none was
            // recorded, and then only clients with pid 0 would match.
            long lToPid = 0;
            if(_dicCheckRoomPipeline.ContainsKey(CenterInfo.Instance().lRoomPid))
            {
                lToPid = _dicCheckRoomPipeline[CenterInfo.Instance().lRoomPid];
            }
            
            bool bInCurCheckRoom = false;
            bool bCurRoomHost = false;
            
            // Finds the current room in the list and whether its entry is of host type.
            foreach (var info in CheckRoomList)
            {
                if (info.lPid == CenterInfo.Instance().lRoomPid)
                {
                    bInCurCheckRoom = true;
                    if (info.iType == ZENTERIX.ECRType.E_CK_HOST)
                    {
                        bCurRoomHost = true;
                    }
                }
            }

            var vTempList = new List<ZENTERIX.CRPresenterInfo>();
            // Example: ReqCheckRoomEnter(200) called from room 100 stored 200→100; with room 200
            // now current and listed as host, only the client entry with pid 100 is kept.
            if(bCurRoomHost)
            {
                foreach (var info in CheckRoomList)
                {
                    if (info.iType == ZENTERIX.ECRType.E_CK_CLIENT && info.lPid == lToPid)
                    {
                        vTempList.Add(info);
                    }
                }
            }
            else if(bInCurCheckRoom)
            {
                foreach (var info in CheckRoomList)
                {
                    if (info.iType == ZENTERIX.ECRType.E_CK_HOST)
                    {
                        vTempList.Add(info);
                    }
                }
            }
            else
            {
                // The current room is no longer in a check-room session, so its recorded origin is
                // dropped, and the empty vTempList clears the display.
                lock (_dicCheckRoomPipeline)
                {
                    _dicCheckRoomPipeline.Remove(CenterInfo.Instance().lRoomPid);
                }
            }

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    // A new collection is assigned instead of editing the old one, so the view
                    // rebinds once per update.
                    vCheckRoomUiList = new ObservableCollection<ZENTERIX.CRPresenterInfo>(vTempList);
                    
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(" _updateCheckRoomList:"+ex.Message);
                }
            });

        }

        /// <summary>
        /// Marks a reload as due, so the next time the control is shown all three lists are fetched
        /// again.
        /// </summary>
        internal void DoEnd()
        {
            bFirstInit = true;

        }

        /// <summary>
        /// Decodes a pushed check-room status and hands its pid list to the same path as the
        /// request reply; an undecodable payload is ignored.
        /// </summary>
        internal void DoCheckRoomStatusNotice(long uri, List<byte> data)
        {
            var notice = Wup.WupHelper.ByteToResp<CheckRoomStatus>(data.ToArray());
            if (notice == null)
            {
                return;
            }
            _updateCheckRoomList(notice.vPidList);

        }

       

        /// <summary>
        /// Decodes a pushed PK panel update, rebuilds the PK list through
        /// _handleMPStatusChangeNotice and logs the PK status and result.
        /// </summary>
        internal void DoMultiPKMemberInfoNotice(long uri, List<byte> data)
        {
            var notice = Wup.WupHelper.ByteToResp<ZENTERIX.MultiPKPanelInfo>(data.ToArray());
            if (notice==null)
            {
                var log1 = new Zenterix.MessageBus.CmdLog.TafLog("rsp is empty");
                CommImpl.Impl.PostMessage(log1);
                return;
            }
            this._handleMPStatusChangeNotice(notice);
            var log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("回包:iPkStatus={0}, iPKResult={1}", notice.iPKStatus, notice.iPKResult));
            CommImpl.Impl.PostMessage(log);

        }

        /// <summary>
        /// Same filtering and caps as _onReqGetTeamPKInfoAction: skip the current room and
        /// avatar-less members, left team at most 3, total at most 6. The panel object is read
        /// directly because a notice has no wrapping response.
        /// </summary>
        private void _handleMPStatusChangeNotice(ZENTERIX.MultiPKPanelInfo rsp)
        {
            try
            {
                if (rsp == null)
                {
                    var log1 = new Zenterix.MessageBus.CmdLog.TafLog("MultiPKPanelInfo is empty");
                    CommImpl.Impl.PostMessage(log1);
                    return;
                }
                var vTemp = new ObservableCollection<PKPresenterInfo>();
                foreach (var info in rsp.tLeftTeam.vMemberInfo)
                {
                    if (info.lPid != CenterInfo.Instance().lRoomPid && info.sAvatarUrl.Length != 0)
                    {
                        var model = new PKPresenterInfo(rsp.tLeftTeam.sTeamName, info);
                        vTemp.Add(model);
                        if (vTemp.Count >= 3)
                            break;
                    }
                }

                foreach (var info in rsp.tRightTeam.vMemberInfo)
                {
                    if (info.lPid != CenterInfo.Instance().lRoomPid && info.sAvatarUrl.Length != 0)
                    {
                        var model = new PKPresenterInfo(rsp.tRightTeam.sTeamName, info);
                        vTemp.Add(model);
                        if (vTemp.Count >= 6)
                            break;
                    }
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    vPKPresenterInfo = vTemp;
                    if (vPKPresenterInfo.Count > 0)
                    {
                        vLinkMicPresenterInfo.Clear();
                    }

                });
            }
            catch (System.Exception ex)
            {
            }
        }


        /// <summary>
        /// Decodes a pushed link-mic change and rebuilds the link-mic list; an undecodable payload
        /// is ignored.
        /// </summary>
        internal void DoLMStatusChangeNotice(long uri, List<byte> data)
        {
            var notice = Wup.WupHelper.ByteToResp<ZENTERIX.LinkMicStatusChangeNotice>(data.ToArray());
            if (notice == null)
            {
                return;
            }
            _handleLMStatusChangeNotice(notice);
        }

        /// <summary>
        /// Asks the presenterui service for the current check-room state; the reply goes to
        /// _onGetCurCheckRoomInfoFinish and then to _updateCheckRoomList.
        /// </summary>
        private void _reqCurCheckRoomInfo()
        {          
            try
            {
                GetCurCheckRoomStatusReq req = new GetCurCheckRoomStatusReq();
                req.tUserId = CenterInfo.Instance().UserId(false);
                req.lPid = CenterInfo.Instance().lRoomPid;
                var tafReq = new global::Zenterix.MessageBus.CmdNet.TafReq();
                var packet = Wup.WupHelper.MakeupPacket(req, "presenterui", "GetCurCheckRoomStatus");
                tafReq.Pack = packet;
                // Assigned rather than added, so this request has exactly one single-argument
                // callback.
                tafReq.act = this._onGetCurCheckRoomInfoFinish;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (System.Exception ex)
            {

            }
        }

        private void _onGetCurCheckRoomInfoFinish(Wup.UniPacket pack)
        {
            try
            {
                if (pack == null) return;
                var rsp = Wup.WupHelper.PacketToResp<CheckRoomStatus>(pack);
                if (rsp == null)
                {
                    return;
                }
                _updateCheckRoomList(rsp.vPidList);
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Sends a request to enter room lToPid from the current room without waiting for a reply,
        /// then records lToPid→current room so that room's host view later shows only this client.
        /// </summary>
        public void ReqCheckRoomEnter(long lToPid)
        {
            try
            {
                ZENTERIX.CKRoomUserEnterReq req = new ZENTERIX.CKRoomUserEnterReq();
                req.tUserId = CenterInfo.Instance().UserId(false);
                req.lFromPid = CenterInfo.Instance().lRoomPid;
                req.lToPid = lToPid;
                var tafReq = new global::Zenterix.MessageBus.CmdNet.TafReq();
                var packet = Wup.WupHelper.MakeupPacket(req, "presenterui", "CKRoomUserEnter");
                tafReq.Pack = packet;
                NetImpl.Impl.NetRequest(tafReq);
                // The record is written only after the request is built and sent; if either step
                // throws, nothing is stored.
                lock (_dicCheckRoomPipeline)
                {
                    _dicCheckRoomPipeline[lToPid] = CenterInfo.Instance().lRoomPid;
                }
            }
            catch (System.Exception ex)
            {

            }

        }

        #endregion

        #region 连麦

        /// <summary>
        /// Asks the liveui service for the link-mic presenter list, using the current room pid as
        /// the uid; the reply goes to _onReqGetLinkMicPresenterInfoAction.
        /// </summary>
        private void _reqGetLinkMicPresenterInfo()
        {
            
            try
            {
                ZENTERIX.GetLinkMicPresenterInfoReq req = new ZENTERIX.GetLinkMicPresenterInfoReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lUid = CenterInfo.Instance().lRoomPid;
                var tafReq = new global::Zenterix.MessageBus.CmdNet.TafReq();
                var packet = Wup.WupHelper.MakeupPacket(req, "liveui", "getLinkMicPresenterListByUid");
                tafReq.Pack = packet;
                tafReq.act += this._onReqGetLinkMicPresenterInfoAction;
                NetImpl.Impl.NetRequest(tafReq);
                var log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("tId.lUid={0},lUid={1}", req.tId.lUid, req.lUid));
                CommImpl.Impl.PostMessage(log);

            }
            catch (System.Exception ex)
            {

            }
        }


        /// <summary>
        /// Keeps up to 4 partners that are not the current room, have non-zero channel and
        /// sub-channel ids and have an avatar. Example: with 6 valid entries, only the first 4 in
        /// reply order are kept.
        /// </summary>
        private void _onReqGetLinkMicPresenterInfoAction(Wup.UniPacket packet)
        {
            try
            {
                if (packet == null) return;
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetLinkMicPresenterInfoRsp>(packet);
                if (rsp == null || rsp.vLMPresenterInfos == null)
                {
                    var log1 = new Zenterix.MessageBus.CmdLog.TafLog("", true);
                    CommImpl.Impl.PostMessage(log1);
                    return;
                }
                var vTemp = new ObservableCollection<ZENTERIX.LMPresenterInfo>();
                foreach (var info in rsp.vLMPresenterInfos)
                {
                    if (info.lUid != CenterInfo.Instance().lRoomPid && info.lChannelId != 0 && info.lSubChannelId != 0 && (info.sAvatarUrl.Length != 0))
                    {
                        vTemp.Add(info);
                        if (vTemp.Count >= 4) break;
                    }
                }
                var log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("ZENTERIX.GetLinkMicPresenterInfoRsp lLMSessionId={0},iLinkMicStatus={1},lOwnerUid={2}", rsp.lLMSessionId, rsp.iLinkMicStatus,  rsp.lOwnerUid));
                CommImpl.Impl.PostMessage(log);

                // The PK check runs on the UI thread, so it sees PK lists assigned by work already
                // queued there; while PK members are shown, the link-mic reply is dropped.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (vPKPresenterInfo.Count > 0) return;
                    vLinkMicPresenterInfo = vTemp;

                });
            }
            catch (System.Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Pushed version of the link-mic reply: the same filter and cap of 4, plus a log line for
        /// each presenter kept. It also yields to a non-empty PK list, and notices without a
        /// presenter list are ignored.
        /// </summary>
        private void _handleLMStatusChangeNotice(ZENTERIX.LinkMicStatusChangeNotice ChangeNotice)
        {
            try
            {
                if (ChangeNotice == null || ChangeNotice.vLMPresenterInfos == null)
                {
                    return;
                }
                var log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("ZENTERIX.LinkMicStatusChangeNotice lLMSessionId={0},iLinkMicStatus={1},lOwnerUid={2}", ChangeNotice.lLMSessionId, ChangeNotice.iLinkMicStatus, ChangeNotice.lOwnerUid));
                CommImpl.Impl.PostMessage(log);
                var vTemp = new ObservableCollection<ZENTERIX.LMPresenterInfo>();
                foreach (var info in ChangeNotice.vLMPresenterInfos)
                {
                    if (info.lUid != CenterInfo.Instance().lRoomPid && info.lChannelId != 0 && info.lSubChannelId != 0 && (info.sAvatarUrl.Length != 0))
                    {
                        var logInfo = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("ZENTERIX.LinkMicStatusChangeNotice vLMPresenterInfos lUid={0},sNick={1},iActivityCount={2},iLevel={3}", info.lUid, info.sNick, info.iActivityCount, info.iLevel));
                        CommImpl.Impl.PostMessage(logInfo);
                        vTemp.Add(info);
                        if (vTemp.Count >= 4) break;
                    }
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (vPKPresenterInfo.Count > 0) return;
                    vLinkMicPresenterInfo = vTemp;
                });
            }
            catch (System.Exception ex)
            {
            }

            #endregion
        }

    }
}
