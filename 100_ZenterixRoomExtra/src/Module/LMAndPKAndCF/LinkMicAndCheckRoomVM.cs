/*
 * Keeps three UI-bound lists of other broadcasters for the current room: link-mic presenters,
 * multi-team PK members and check-room video streams. Each list is filled in two ways. A request
 * is sent when the room is entered or the panel becomes visible, and server pushes are registered
 * in the constructor under three signal ids. Each reply or push is decoded, filtered into a fresh
 * collection and then swapped in through DispatcherHelper.InvokeOnUI. A non-empty PK list wins
 * over link-mic: setting it clears the link-mic list, and link-mic updates are dropped while PK
 * members are shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Linq;
using System.Threading.Tasks;
using BelvaTra.UILibrary.Helper;
using Zenterix.RoomExtra.Module.LMAndPKAndCF.Model;
using BelvaTra.Net;
using Wup;
using System.Timers;
using Zenterix.MsgBus;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using Zenterix.RoomExtra.UPLoad;
using ZENTERIX;

namespace Zenterix.RoomExtra.Module.LMAndPKAndCF
{
    /// <summary>
    /// Singleton view model with a private constructor, reached only through Instance. LinkMicCtrl
    /// binds to it as its DataContext.
    /// </summary>
    internal class LinkMicAndCheckRoomVM : ViewModelBase
    {
        /// <summary>
        /// The handlers replace this collection wholesale instead of editing it; the only in-place
        /// edits are Clear calls. After filtering it holds at most four presenters.
        /// </summary>
        public ObservableCollection<LMPresenterInfo> vLinkMicPresenterInfo
        {
            get { return _vlinkMicPresenterInfo; }
            set { Set(ref _vlinkMicPresenterInfo, value); }
        }

        /// <summary>
        /// Holds at most six members: up to three from the left team, then right-team members until
        /// the total reaches six. For example, if the left team contributes two members, the right
        /// team can add four.
        /// </summary>
        public ObservableCollection<PKPresenterInfo> vPKPresenterInfo
        {
            get { return _vPKPresenterInfo; }
            set { Set(ref _vPKPresenterInfo, value); }
        }

        /// <summary>
        /// Entries carry an iType value; _updateCheckRoomList and _loadLM filter on iType 1 and 2
        /// without changing the entries.
        /// </summary>
        public ObservableCollection<CRPresenterInfo> vCheckRoomUiList
        {
            get { return _vCheckRoomUiList; }
            set { Set(ref _vCheckRoomUiList, value); }
        }

        #region private Members
        private ObservableCollection<LMPresenterInfo> _vlinkMicPresenterInfo 
            = new ObservableCollection<LMPresenterInfo>();
        private ObservableCollection<PKPresenterInfo> _vPKPresenterInfo
            = new ObservableCollection<PKPresenterInfo>();

        /// <summary>
        /// Last visibility passed to LinkMicCtrlVisibleStateChanged. When it is false, _loadLM
        /// clears every list instead of sending requests.
        /// </summary>
        private bool _bGridVisible = true;

        /// <summary>
        /// Maps a target room pid to the room pid that was current when ReqCheckRoomEnter was sent.
        /// After the view switches to the target, looking up the current pid gives the room it came
        /// from. Access is locked because request replies and pushes reach it.
        /// </summary>
        private Dictionary<long, long> _dicCheckRoomPipeline = new Dictionary<long, long>();

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the instance once, even if Instance is first
        /// read from several threads.
        /// </summary>
        private static readonly Lazy<LinkMicAndCheckRoomVM> lazy = new Lazy<LinkMicAndCheckRoomVM>(() => new LinkMicAndCheckRoomVM());

        private ObservableCollection<CRPresenterInfo> _vCheckRoomUiList 
            = new ObservableCollection<CRPresenterInfo>();
        #endregion

        public static LinkMicAndCheckRoomVM Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        /// <summary>
        /// True means the next visible or enter event must send the three list requests. Each place
        /// that sends them sets it back to false.
        /// </summary>
        public bool bFirstInit { get; set; } = true;
        /// <summary>
        /// Returned by the predicate passed with each RegisterSignal call. _loadLM sets it true on
        /// room enter and false on leave.
        /// </summary>
        private bool _listening = true;

        private LinkMicAndCheckRoomVM()
        {
            InitializeAction();
            // Subscribes _loadLM under the full type name of LoadLM, with a predicate that always
            // returns true.
            BelvaTra.Dispatcher.UIDispatcher.Instance.Register(typeof(Zenterix.RoomExtra.UPLoad.LoadLM).ToString(),_loadLM,()=>true);
        }

        private void InitializeAction()
        {
            try
            {
                // Signal registration runs as a task on SchedulerHelper.Current, and the handlers
                // are reached through Instance. Any exception thrown while registering is caught
                // and ignored.
                var TaskLM = System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        BelvaTra.Net.NetImpl.RegisterSignal(42008, Instance.DoLMStatusChangeNotice,()=>_listening);

                        BelvaTra.Net.NetImpl.RegisterSignal(6340, Instance.DoCheckRoomStatusNotice,()=>_listening);

                        BelvaTra.Net.NetImpl.RegisterSignal(1090009, Instance.DoMultiPKMemberInfoNotice, () => _listening);
                    }
                    catch { }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            }
            catch
            {
            }
        }

        /// <summary>
        /// On enter with a non-empty vStreamInfo, it either clears every list (panel hidden) or
        /// clears PK and sends the three requests. On enter without streams, it clears link-mic and
        /// PK and drops iType 1 stream entries. On leave, it resets bFirstInit and stops listening.
        /// </summary>
        private void _loadLM(object obj)
        {
            var model = obj as LoadLM;
            if (model == null)
                return;

            if (model.bEnter)
            {
                bFirstInit = true;
                _listening = true;
                var livingInfo = model.objLivingInfo as GetLivingInfoRsp;
                // bFirstInit and _listening have already been reset at this point, so a missing
                // living info still leaves the flags in their enter state.
                if (livingInfo == null)
                    return;
                if (livingInfo.tNotice.vStreamInfo != null && livingInfo.tNotice.vStreamInfo.Count > 0)
                {
                    if (_bGridVisible == false)
                    {
                        DispatcherHelper.InvokeOnUI(() =>
                        {
                            vCheckRoomUiList.Clear();
                            vLinkMicPresenterInfo.Clear();
                            vPKPresenterInfo.Clear();
                        });
                        return;
                    }
                    // PK is cleared before the requests go out. Otherwise, stale PK members would
                    // cause the link-mic reply handler to drop its result.
                    DispatcherHelper.InvokeOnUI(() =>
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
                    bFirstInit = true;
                    DispatcherHelper.InvokeOnUI(() =>
                    {
                        vLinkMicPresenterInfo.Clear();
                        vPKPresenterInfo.Clear();
                        // The loop walks backwards so that RemoveAt does not shift entries it has
                        // not yet checked.
                        for (int i = vCheckRoomUiList.Count - 1; i >= 0; i--)
                        {
                            if (vCheckRoomUiList[i].iType == 1)
                            {
                                vCheckRoomUiList.RemoveAt(i);
                            }
                        }
                    });
                }
            }
            else
            {
                bFirstInit = true;
                _listening = false;
            }
        }

        /// <summary>
        /// Sends getMultiPKPanelInfo with the user id and the current room pid. The reply is
        /// handled by _onReqGetTeamPKInfoAction.
        /// </summary>
        private void _reqGetTeamPKInfo()
        {
            try
            {
                var reqMultiPK = new GetMultiPKPanelInfoReq()
                {
                    tId = CenterInfo.Instance.UserId(false),
                    lPid = CenterInfo.Instance.lRoomPid
                };
                var packMultiPK = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(reqMultiPK, "revenueui", "getMultiPKPanelInfo")
                };

                // The reply handler is attached before the request is sent.
                packMultiPK.ActOnCall += _onReqGetTeamPKInfoAction;
                NetImpl.Req(packMultiPK);
                Logging.Impl.Info($"tId.lUid={reqMultiPK.tId.lUid},lpid={reqMultiPK.lPid}");
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Uses the same filter and caps as _handleMPStatusChangeNotice. It skips the current
        /// room's own entry and members with an empty avatar URL. A null packet, response or tInfo
        /// leaves the lists unchanged.
        /// </summary>
        private void _onReqGetTeamPKInfoAction(UniPacket obj, int i, int ret, object arg4)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                var rp11 = WupHelper.PacketToResp<GetMultiPKPanelInfoRsp>(obj);
                if (rp11 == null || rp11.tInfo == null)
                {
                    Logging.Impl.Info("GetMultiPKPanelInfoRsp is empty");
                    return;
                }
                var vTemp = new ObservableCollection<PKPresenterInfo>();
                foreach (var item in rp11.tInfo.tLeftTeam.vMemberInfo)
                {
                    if (item.lPid == CenterInfo.Instance.lRoomPid)
                    {
                        continue;
                    }
                    if (item.sAvatarUrl.Length == 0)
                    {
                        continue;
                    }
                    var iteminfo = new PKPresenterInfo(rp11.tInfo.tLeftTeam.sTeamName, item);
                    vTemp.Add(iteminfo);
                    if (vTemp.Count >= 3)
                    {
                        break;
                    }
                }
                foreach (var item in rp11.tInfo.tRightTeam.vMemberInfo)
                {
                    if (item.lPid == CenterInfo.Instance.lRoomPid)
                    {
                        continue;
                    }
                    if (item.sAvatarUrl.Length == 0)
                    {
                        continue;
                    }
                    var iteminfo = new PKPresenterInfo(rp11.tInfo.tRightTeam.sTeamName, item);
                    vTemp.Add(iteminfo);
                    if (vTemp.Count >= 6)
                    {
                        break;
                    }
                }
                // A non-empty PK result clears the link-mic list. Together with the check in the
                // link-mic handlers, this keeps the two lists from both showing entries after the
                // swap.
                DispatcherHelper.InvokeOnUI(() =>
                {
                    vPKPresenterInfo = vTemp;
                    if (vPKPresenterInfo.Count > 0)
                    {
                        vLinkMicPresenterInfo.Clear();
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 连麦主播模块视图可见性的变化
        /// </summary>
        /// <param name="bVisible"></param>
        public void LinkMicCtrlVisibleStateChanged(bool bVisible)
        {
            // Hiding the panel only records the state. Requests are sent only when the panel is
            // shown while bFirstInit is still true, so repeated show events after the first one
            // send nothing.
            _bGridVisible = bVisible;
            if (bVisible && bFirstInit)
            {
                //如果firstInit = true ，都需要获取新的连麦列表和邀战，否则收到视频流相关信息的时候，通过状态变更通知获取连麦信息
                _reqCurCheckRoomInfo();
                _reqGetLinkMicPresenterInfo();
                _reqGetTeamPKInfo();
                bFirstInit = false;
            }
        }
        #region PC SDK add start
        internal void EnterRoom()
        {
        }
        #endregion

        /// <summary>
        /// 更新视频流显示
        /// </summary>
        /// <param name="CheckRoomList"></param>
        private void _updateCheckRoomList(List<CRPresenterInfo> CheckRoomList)
        {
            // Chooses what to show from the stream list. If the current room appears with iType 2,
            // it keeps the iType 1 entries whose pid is the room recorded in
            // _dicCheckRoomPipeline. If the current room appears with any other type, it keeps
            // every iType 2 entry. Otherwise it shows nothing and forgets the recorded room.
            // Example: ReqCheckRoomEnter(200) from room 100 stores 200→100. Now in room 200, a
            // list with 200 as iType 2 and rooms 100 and 300 as iType 1 shows only 100.
            long lToPid = 0;
            lock (_dicCheckRoomPipeline)
            {
                if(_dicCheckRoomPipeline!=null && _dicCheckRoomPipeline.ContainsKey(CenterInfo.Instance.lRoomPid))
                {
                    // lToPid stays 0 when no switch was recorded, so no entry matches in the iType
                    // 2 branch unless a pid is 0.
                    lToPid = _dicCheckRoomPipeline[CenterInfo.Instance.lRoomPid];
                }
            }

            bool bContainCenter = false;//该通知中是否包含当前房间
            bool bDirectCenter = false;//当前房间是否直播连线主播房间

            // If the current pid appears more than once, a single iType 2 occurrence is enough to
            // set bDirectCenter.
            foreach(var presenter in CheckRoomList)
            {
                if(presenter.lPid == CenterInfo.Instance.lRoomPid)
                {
                    bContainCenter = true;
                    if(presenter.iType == 2)
                    {
                        bDirectCenter = true;
                    }
                }
            }


            List<CRPresenterInfo> vTempList = new List<CRPresenterInfo>();
            if(bDirectCenter)
            {
                foreach(var presenter in CheckRoomList)
                {
                    if(presenter.iType == 1
                        && presenter.lPid ==lToPid)
                    {
                        vTempList.Add(presenter);
                    }
                }
            }
            else if(bContainCenter)
            {
                foreach(var presenter in CheckRoomList)
                {
                    if(presenter.iType == 2)
                    {
                        vTempList.Add(presenter);
                    }
                }
            }
            else
            {
                // Only this branch removes the recorded room. That happens when the current room
                // is no longer in the stream list.
                lock (_dicCheckRoomPipeline)
                {
                    _dicCheckRoomPipeline.Remove(CenterInfo.Instance.lRoomPid);
                }
            }
            DispatcherHelper.InvokeOnUI(() =>
            {
                try
                {
                    // A new collection is assigned even when vTempList is empty, which clears the
                    // displayed streams.
                    vCheckRoomUiList = new ObservableCollection<CRPresenterInfo>(vTempList);
                }
                catch(Exception)
                { 
                }
            });
        }

        #region 同频共振PC SDK add start
        /// <summary>
        /// 直播结束
        /// </summary>
        internal void DoEnd()
        {
            //使得LinkMicAndCheckRoomVM.bFirstInit为True
            bFirstInit = true;
        }
        /// <summary>
        /// 处理视频流状态变更通知
        /// </summary>
        /// <param name="data">推送数据</param>
        internal void DoCheckRoomStatusNotice(List<byte> data)
        {
            // Push path for stream status. It feeds the same _updateCheckRoomList as the
            // GetCurCheckRoomStatus reply, and an undecodable payload is ignored.
            var rsp = WupHelper.ByteToResp<CheckRoomStatus>(data.ToArray());
            if(rsp == null)
            {
                return;
            }
            _updateCheckRoomList(rsp.vPidList);
        }

        /// <summary>
        /// 处理连麦多PK推送
        /// </summary>
        /// <param name="data"></param>
        internal void DoMultiPKMemberInfoNotice(List<byte> data)
        {
            // Push path for the PK panel. A payload that does not decode is ignored.
            var rsp = WupHelper.ByteToResp<MultiPKPanelInfo>(data.ToArray());
            if (rsp == null)
            {
                return;
            }
            _handleMPStatusChangeNotice(rsp);
        }

        /// <summary>
        /// Applies the same filter, caps and UI swap as _onReqGetTeamPKInfoAction, but works on the
        /// pushed panel directly instead of on a response's tInfo.
        /// </summary>
        private void _handleMPStatusChangeNotice(MultiPKPanelInfo rsp)
        {
            try
            {
                if (rsp == null)
                {
                    Logging.Impl.Info("MultiPKPanelInfo is empty");
                    return;
                }
                var vTemp = new ObservableCollection<PKPresenterInfo>();
                foreach (var item in rsp.tLeftTeam.vMemberInfo)
                {
                    if (item.lPid == CenterInfo.Instance.lRoomPid)
                    {
                        continue;
                    }
                    if (item.sAvatarUrl.Length == 0)
                    {
                        continue;
                    }
                    var iteminfo = new PKPresenterInfo(rsp.tLeftTeam.sTeamName, item);
                    vTemp.Add(iteminfo);
                    if (vTemp.Count >= 3)
                    {
                        break;
                    }
                }
                foreach (var item in rsp.tRightTeam.vMemberInfo)
                {
                    if (item.lPid == CenterInfo.Instance.lRoomPid)
                    {
                        continue;
                    }
                    if (item.sAvatarUrl.Length == 0)
                    {
                        continue;
                    }
                    var iteminfo = new PKPresenterInfo(rsp.tRightTeam.sTeamName, item);
                    vTemp.Add(iteminfo);

                    if (vTemp.Count >= 6)
                    {
                        break;
                    }
                }

                DispatcherHelper.InvokeOnUI(() =>
                {
                    vPKPresenterInfo = vTemp;
                    if (vPKPresenterInfo.Count > 0)
                    {
                        vLinkMicPresenterInfo.Clear();
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 处理连麦推送
        /// </summary>
        /// <param name="data">处理连麦推送</param>
        internal void DoLMStatusChangeNotice(List<byte> data)
        {
            // Push path for link-mic changes. A payload that does not decode is ignored.
            var rsp = WupHelper.ByteToResp<LinkMicStatusChangeNotice>(data.ToArray());
            if(rsp == null)
            {
                return;
            }
            _handleLMStatusChangeNotice(rsp);
        }
        #endregion

        #region Req方法

        /// <summary>
        /// 获取当前开启的视频流信息，主要应用在刷新房间（iType=2时作为主房间），从删除的其他房间切回时（主播时当前房间为邀请主播房间iType=1）
        /// </summary>
        private void _reqCurCheckRoomInfo()
        {
            try
            {
                // Sent as GetCurCheckRoomStatus with the user id and the current room pid. The
                // reply goes through _onGetCurCheckRoomInfoFinish into _updateCheckRoomList.
                var reqCheckRoomStatus = new GetCurCheckRoomStatusReq() {
                    tUserId = CenterInfo.Instance.UserId(false),
                    lPid = CenterInfo.Instance.lRoomPid
                };

                var pack = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(reqCheckRoomStatus, "presenterui", "GetCurCheckRoomStatus"),
                    ActOnCall = _onGetCurCheckRoomInfoFinish
                };
                NetImpl.Req(pack);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// A null packet or an undecodable response leaves the stream list unchanged.
        /// </summary>
        private void _onGetCurCheckRoomInfoFinish(UniPacket pack,int i,int arg3,object arg4)
        {
            try
            {
                if(pack == null)
                {
                    return;
                }
                var rp = WupHelper.PacketToResp<CheckRoomStatus>(pack);
                if(rp == null)
                {
                    return;
                }
                _updateCheckRoomList(rp.vPidList);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 发送打开邀请视频流请求,打开成功后，模块收到该通知（CKRoomUserEnter已经在里面调用）
        /// </summary>
        /// <param name="lToPid"></param>
        public void ReqCheckRoomEnter(long lToPid)
        {
            // Sends CKRoomUserEnter from the current room to lToPid without a reply handler. It
            // then records lToPid→current pid so the stream list can find the origin room after
            // the switch.
            try
            {
                var req = new CKRoomUserEnterReq() {
                    tUserId = CenterInfo.Instance.UserId(false),
                    lFromPid = CenterInfo.Instance.lRoomPid,
                    lToPid = lToPid,
                };
                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "presenterui", "CKRoomUserEnter")
                });
                lock (_dicCheckRoomPipeline)
                {
                    // A repeated call for the same target overwrites the earlier origin.
                    _dicCheckRoomPipeline[lToPid] = CenterInfo.Instance.lRoomPid;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取连麦主播信息列表
        /// </summary>
        private void _reqGetLinkMicPresenterInfo()
        {
            try
            {
                // lUid is filled with the current room pid, not a user id.
                var req = new GetLinkMicPresenterInfoReq() {
                    tId = CenterInfo.Instance.UserId(false),
                    lUid = CenterInfo.Instance.lRoomPid
                };
                var pack = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "liveui", "getLinkMicPresenterListByUid")
                };

                pack.ActOnCall += _onReqGetLinkMicPresenterInfoAction;
                NetImpl.Req(pack);
                Logging.Impl.Info($"tId.lUid={req.tId.lUid},lUid={req.lUid}");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps presenters that are not the current room, have non-zero channel and sub-channel
        /// ids and a non-empty avatar URL. It stops at four. For example, with six valid entries,
        /// the first four in server order are kept.
        /// </summary>
        private void _onReqGetLinkMicPresenterInfoAction(UniPacket packet,int i,int arg3,object arg4)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }

                var rp = WupHelper.PacketToResp<GetLinkMicPresenterInfoRsp>(packet);
                if (rp == null || rp.vLMPresenterInfos == null)
                {
                    Logging.Impl.Error("packet is empty");
                    return;
                }

                var vTemp = new ObservableCollection<LMPresenterInfo>();
                foreach (var item in rp.vLMPresenterInfos)
                {
                    if (item.lUid == CenterInfo.Instance.lRoomPid)
                    {
                        continue;
                    }
                    if (item.lChannelId == 0 || item.lSubChannelId == 0)
                    {
                        continue;
                    }
                    if (item.sAvatarUrl.Length == 0)
                    {
                        continue;
                    }
                    vTemp.Add(item);
                    if (vTemp.Count >= 4)
                    {
                        break;
                    }
                }
                Logging.Impl.Info($"ZENTERIX.GetLinkMicPresenterInfoRsp lLMSessionId={rp.lLMSessionId},iLinkMicStatus={rp.iLinkMicStatus},lOwnerUid={rp.lOwnerUid}");
                DispatcherHelper.InvokeOnUI(()=>
                {
                    // The result is discarded while PK members are shown, so PK keeps priority
                    // over link-mic.
                    if (vPKPresenterInfo.Count > 0)
                    {
                        return;
                    }
                    vLinkMicPresenterInfo = vTemp;
                });
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// 更新连麦列表显示
        /// </summary>
        /// <param name="ChangeNotice"></param>
        private void _handleLMStatusChangeNotice(LinkMicStatusChangeNotice ChangeNotice)
        {
            // Same filter and cap as _onReqGetLinkMicPresenterInfoAction, applied to a pushed
            // notice. Each accepted presenter is logged.
            try
            {
                // A null notice or presenter list changes nothing, whereas an empty list clears
                // the link-mic display.
                if (ChangeNotice?.vLMPresenterInfos == null)
                {
                    return;
                }
                Logging.Impl.Info($"ZENTERIX.LinkMicStatusChangeNotice lLMSessionId={ChangeNotice.lLMSessionId},iLinkMicStatus={ChangeNotice.iLinkMicStatus},lOwnerUid={ChangeNotice.lOwnerUid}");

                var vTemp = new ObservableCollection<LMPresenterInfo>();
                foreach (var item in ChangeNotice.vLMPresenterInfos)
                {
                    if (item.lUid == CenterInfo.Instance.lRoomPid)
                    {
                        continue;
                    }
                    if (item.lChannelId == 0 || item.lSubChannelId == 0)
                    {
                        continue;
                    }
                    if(item.sAvatarUrl.Length==0)
                    {
                        continue;
                    }
                    Logging.Impl.Info($"ZENTERIX.LinkMicStatusChangeNotice vLMPresenterInfos lUid={item.lUid},sNick={item.sNick},iActivityCount={item.iActivityCount},iLevel={item.iLevel}");
                    vTemp.Add(item);
                    if (vTemp.Count >= 4)
                    {
                        break;
                    }
                }

                DispatcherHelper.InvokeOnUI(()=>
                {
                    if (vPKPresenterInfo.Count > 0)
                    {
                        return;
                    }
                    vLinkMicPresenterInfo = vTemp;
                });
            }
            catch (Exception)
            {
            }
        }
        #endregion

    }
}
