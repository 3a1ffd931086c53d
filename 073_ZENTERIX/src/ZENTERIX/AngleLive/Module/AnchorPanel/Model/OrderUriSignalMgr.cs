/*
 * Subscribes to server-pushed signals for each playing anchor's stream and forwards them to the
 * client pipe. OrderUriSignalMgr keeps the presenter set of playing anchor ids and one
 * OrderUriRegister per signal URI. When a PlayStreamNotice brings a new stream name for a
 * presenter, its old groups are left and the broadcast config for that stream is requested. The
 * response joins each enabled URI's group and records it on the presenter, so RemovePresentInfo
 * and ClearnUp can leave those groups later. Each OrderUriRegister reports itself enabled to the
 * network layer only while at least one of its groups is registered.
 */
using Zenterix.AngleLive.Protocal.Business;
using ZENTERIX;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.NORRORIA;
using VelreNex.MultiViewWatch;
using System;
using System.Collections.Generic;
using System.Linq;
using Wup;

namespace Zenterix.AngleLive.Module.AnchorPanel.Model
{
    /// <summary>
    /// One playing anchor: the stream it last asked about and the groups joined for it, kept so
    /// they can be left later.
    /// </summary>
    public class PresenterOrderInfo
    {
        public long lPid = 0;   //当前播报者的id
        public string sStreamName = "";  //频道串流名称
        /// <summary>
        /// Maps a URI to one group. A later registration for the same URI overwrites the entry.
        /// </summary>
        public Dictionary<int, string> dictUriGroupNameMap = new Dictionary<int, string>(); //已经注册过的订阅信息

        public PresenterOrderInfo() { }
    }

    /// <summary>
    /// One per signal URI, shared by all presenters. The group set lets several anchors subscribe
    /// the same URI at the same time.
    /// </summary>
    public class OrderUriRegister
    {
        public int iUri;
        /// <summary>
        /// Becomes true on the first successful group registration and false again when the last
        /// group is left.
        /// </summary>
        private bool bEnable = false;
        public HashSet<string> setGroupName = new HashSet<string>();     //已注册的组广播名称

        /// <summary>
        /// Registers the signal handler and enable check with the network service, which happens
        /// once per URI because the manager creates at most one register per key. It then joins the
        /// first group. An empty group id leaves the register disabled.
        /// </summary>
        public OrderUriRegister(int uri, string sGroupId)
        {
            this.iUri = uri;
            NetService.Instance.RegisterSignal(this.iUri, OnCallNotice, IsNoticeEnable);

            RegisterOrderGroup(sGroupId);
        }

        /// <summary>
        /// Wraps the raw payload with its URI and sends it down the multi-view pipe. Payloads are
        /// dropped while the communicator is disconnected.
        /// </summary>
        private void OnCallNotice(List<byte> vData)
        {
            try
            {
                if (!Communicator.Instance.connected)
                {
                    return;
                }

                TafPushNotice oPushNotice = new TafPushNotice();
                oPushNotice.iUri = this.iUri;
                oPushNotice.vData = vData;

                Communicator.Instance.SendPipe(PrimaryPackType.kSecPackTypeMultiViewWatch, oPushNotice, SecPackType.kSecMultiViewWatchTafPushNotice.ToString());

                LogUtils.Log("AngleOrderPush", $"recv order push uri:{iUri}");
            }
            catch { }
        }

        private bool IsNoticeEnable()
        {
            return bEnable;
        }

        /// <summary>
        /// Joins a broadcast group once. Empty ids and duplicates return before any network call.
        /// </summary>
        public void RegisterOrderGroup(string sGroupId)
        {
            try
            {
                if(string.IsNullOrEmpty(sGroupId) || setGroupName.Contains(sGroupId))
                {
                    return;
                }

                this.setGroupName.Add(sGroupId);

                NetService.Instance.RegGlobalGroup(sGroupId, true);
                LogHelper.LogInfo($"RegGlobalGroup broad_cast_group {sGroupId}, uri:{iUri}");

                this.bEnable = true;
            }
            catch { }
        }

        /// <summary>
        /// Leaves only groups this register joined. bEnable is recomputed from the remaining groups
        /// before the network call.
        /// </summary>
        public void UnRegisterOrderGroup(string sGroupId)
        {
            try
            {
                if (string.IsNullOrEmpty(sGroupId) || !setGroupName.Contains(sGroupId))
                {
                    return;
                }

                this.setGroupName.Remove(sGroupId);
                this.bEnable = (this.setGroupName.Count > 0);

                NetService.Instance.RegGlobalGroup(sGroupId, false);
                LogHelper.LogInfo($"Exit RegGlobalGroup {sGroupId}, uri:{iUri}, enable:{this.bEnable}");
            }
            catch { }
        }
    }

    public class OrderUriSignalMgr
    { 
        /// <summary>
        /// Entries are added but never removed. ClearnUp empties their groups, which leaves them
        /// disabled but still in the dictionary.
        /// </summary>
        Dictionary<int, OrderUriRegister> dictOrderRegister = new Dictionary<int, OrderUriRegister>();

        /// <summary>
        /// Forgets all presenters and leaves every group of every URI. Presenters' own group maps
        /// are dropped with them instead of being walked.
        /// </summary>
        public void ClearnUp()
        {
            try
            {
                dictPresenterList.Clear();

                foreach (var item in dictOrderRegister)
                {
                    var val = item.Value;
                    // The names are copied because UnRegisterOrderGroup removes from the set being
                    // iterated.
                    List<string> setGroupNames = new List<string>();
                    foreach(string sGroupName in val.setGroupName)
                    {
                        setGroupNames.Add(sGroupName);
                    }

                    foreach(string sGroupName in setGroupNames)
                    {
                        val.UnRegisterOrderGroup(sGroupName);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 取消某主播下所有订阅信息
        /// </summary>
        public void UnRegisterPresenterAllOrderGroup(PresenterOrderInfo info)
        {
            // Leaves the group recorded for each URI and then empties the map, so calling it twice
            // does nothing the second time.
            try
            {
                if (info == null || info.dictUriGroupNameMap.Count <= 0)
                {
                    return;
                }

                foreach(var item in info.dictUriGroupNameMap)
                {
                    UnRegisterOrderGroup(item.Key, item.Value);
                }

                info.dictUriGroupNameMap.Clear();
            }
            catch { }
        }

        /// <summary>
        /// 注册订阅组广播
        /// </summary>
        public void RegistOrderGroup(int iUri, string sGroupName)
        {
            // Creates the URI's register on first use, otherwise adds the group to the existing
            // one. Non-positive URIs and empty names are ignored.
            try
            {

                if (iUri <= 0 || string.IsNullOrEmpty(sGroupName))
                {
                    return;
                }

                if (this.dictOrderRegister.ContainsKey(iUri))
                {
                    this.dictOrderRegister[iUri].RegisterOrderGroup(sGroupName);
                }
                else
                {
                    this.dictOrderRegister.Add(iUri, new OrderUriRegister(iUri, sGroupName));
                }                
            }
            catch { }
        }

        public void UnRegisterOrderGroup(int iUri, string sGroupName)
        {
            try
            {
                if (iUri <= 0 || string.IsNullOrEmpty(sGroupName))
                {
                    return;
                }

                // A URI with no register is ignored.
                if (this.dictOrderRegister.ContainsKey(iUri))
                {
                    this.dictOrderRegister[iUri].UnRegisterOrderGroup(sGroupName);

                }
            }
            catch { }
        }

        /// <summary>
        /// 增加点播者
        /// </summary>
        public void AddPresentInfo(long lPid)
        {
            // A duplicate id is ignored, which keeps the existing stream and group record.
            try
            {
                if (this.dictPresenterList.ContainsKey(lPid))
                {
                    return;
                }

                PresenterOrderInfo info = new PresenterOrderInfo();
                info.lPid = lPid;
                this.dictPresenterList.Add(lPid, info);
            }
            catch { }
        }

        /// <summary>
        /// 移除点播者
        /// </summary>
        public void RemovePresentInfo(long lPid)
        {
            // The entry is removed before its groups are left, so a response arriving later finds
            // no presenter.
            try
            {
                if (!this.dictPresenterList.ContainsKey(lPid))
                {
                    return;
                }

                PresenterOrderInfo info = this.dictPresenterList[lPid];
                this.dictPresenterList.Remove(lPid);
                this.UnRegisterPresenterAllOrderGroup(info);
            }
            catch { }
        }

        /// <summary>
        /// 收到播报通知。
        /// 收到通知后，找到当前这个主播流对应的通知配置，并启动监听。
        /// 因为流改变时，如果不处理，那么应该注销流上的订阅。
        /// </summary>
        public void HanldePlayStreamNotice(PlayStreamNotice notice)
        {
            // Validates on the calling thread, then on the UI thread ignores unknown presenters
            // and repeated stream names. For a new stream, it leaves the old groups, clears the
            // stored name and requests getOrderBroadcastConfig. The notice is passed as request
            // context so the response knows which presenter it is for.
            try
            {
                if(notice == null || notice.lPid <= 0 || string.IsNullOrEmpty(notice.sStreamName))
                {
                    return;
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() => 
                {
                    try
                    {
                        if (!this.dictPresenterList.ContainsKey(notice.lPid))
                        {
                            LogHelper.LogError($"GetOrderBroadcastInfo pid:{notice.lPid} not in list!");
                            return;
                        }

                        PresenterOrderInfo info = this.dictPresenterList[notice.lPid];
                        //过滤相同串流的通知
                        if (notice.sStreamName == info.sStreamName)
                        {
                            return;
                        }

                        this.UnRegisterPresenterAllOrderGroup(info);  //取消之前注册的串流广播组
                        info.sStreamName = "";

                        GetOrderBroadcastInfoReq oReq = new GetOrderBroadcastInfoReq();
                        oReq.anthorId = notice.lPid;
                        oReq.streamName = notice.sStreamName;

                        TafReq oTafReq = new TafReq();
                        oTafReq.reqPack = WupHelper.MakeupPacket<GetOrderBroadcastInfoReq>(oReq, "mediaui", "getOrderBroadcastConfig");
                        oTafReq.OnCallRsp = GetOrderBroadcastAction;
                        oTafReq.reqContext = notice;

                        NetService.Instance.Req(oTafReq);

                        LogHelper.LogInfo($"GetOrderBroadcastInfo, pid:{notice.lPid} ,sStreamName: {notice.sStreamName}");
                    }
                    catch { }
                });
            }
            catch { }
        }

        /// <summary>
        /// Returns on transport failure, an undecodable body, a nonzero ret or a missing list.
        /// Registration runs on the UI thread and first rechecks that the presenter is still in the
        /// set, since it may have been removed while the request was pending.
        /// </summary>
        private void GetOrderBroadcastAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.retCode != TafRetCode.TRC_OK || obj.rspPack == null)
                {
                    LogHelper.LogError($"GetOrderBroadcastInfoReq is received. TafRsp is null");
                    return;
                }

                GetOrderBroadcastInfoRsp rsp = WupHelper.PacketToResp<GetOrderBroadcastInfoRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError($"GetOrderBroadcastInfoRsp is null");
                    return;
                }

                if (rsp.ret != (int)TafRetCode.TRC_OK)
                {
                    LogHelper.LogError($"GetOrderBroadcastInfoRsp ret error!");
                    return;
                }

                if (rsp.broadcastInfos == null)
                {
                    LogHelper.LogError($"GetOrderBroadcastInfoRsp broadcastInfos is null!");
                    return;
                }

                PlayStreamNotice notice = obj.reqContext as PlayStreamNotice;

                if (rsp.broadcastInfos.Count > 0)
                { 
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() => 
                    {
                        try
                        {
                            if (!this.dictPresenterList.ContainsKey(notice.lPid))
                            {
                                LogHelper.LogError($"GetOrderBroadcastInfoRsp pid:{notice.lPid} not in list!");
                                return;
                            }
                            PresenterOrderInfo presenter = this.dictPresenterList[notice.lPid];
                            foreach (OrderBroadcastInfo info in rsp.broadcastInfos)
                            {
                                // Only entries with enable equal to 1 are joined. Each one sets
                                // the presenter's map entry for its URI so that RemovePresentInfo
                                // can leave it.
                                if (info.enable == 1)
                                {
                                    if (info.uri == 1210000)
                                    {
                                        //弹幕不响应组播,走单播
                                        continue;
                                    }

                                    if (!this.dictOrderRegister.ContainsKey(info.uri))
                                    {
                                        this.dictOrderRegister.Add(info.uri, new OrderUriRegister(info.uri, info.broadcastGroup));
                                    }
                                    else
                                    {
                                        this.dictOrderRegister[info.uri].RegisterOrderGroup(info.broadcastGroup);
                                    }
                                    presenter.dictUriGroupNameMap[info.uri] = info.broadcastGroup;
                                }
                            }
                        }
                        catch { }
                    });                    
                }

                LogHelper.LogInfo($"GetOrderBroadcastInfoRsp count:{rsp.broadcastInfos.Count},pid:{notice.lPid} ,sStreamName: {notice.sStreamName}");
            }
            catch { }
        }

        /// <summary>
        /// Keyed by anchor id. AnchorPanelVM reads the keys when committing an edit, to find
        /// presenters that are no longer selected.
        /// </summary>
        public Dictionary<long, PresenterOrderInfo> dictPresenterList = new Dictionary<long, PresenterOrderInfo>();
    }
}
