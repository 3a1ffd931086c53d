/*
 * Fetches server-side resource data by business type and keeps ComResourceHelper in step with it.
 * The lazily created singleton registers the wanted types 1 and 8 on construction. SetData then
 * picks either a five-minute throttled request or an immediate one. Each request sends the user id
 * and the current version map through NetService. The response handler updates versions, applies
 * deletions, builds one dictionary per business type, and in its finally block always pushes those
 * dictionaries, posts a ResourceNotice and refreshes badge info.
 */
using BelvaTra.ComResource;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using Wup;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;


namespace Zenterix.Resource
{
    public class ResourceManagerHelper
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode runs the factory once even under concurrent first
        /// access, so every caller of Instance shares one registration.
        /// </summary>
        public static ResourceManagerHelper Instance => Lazy.Value;
        private static readonly Lazy<ResourceManagerHelper> Lazy = new Lazy<ResourceManagerHelper>(() => new ResourceManagerHelper());
        /// <summary>
        /// 需要的资源类型
        /// </summary>
        private Dictionary<int, int> vResourceType { get; set; } = new Dictionary<int, int>();
    
        /// <summary>
        /// If registration throws, the error is logged and the instance is still created, holding
        /// whatever types were added before the failure.
        /// </summary>
        public ResourceManagerHelper()
        {
            try
            {
                ReadComResourceConfig();
            }
            catch (Exception e)
            {
                LogUtils.Error("HYResourceMgr", "ResourceManagerHelper: " + e.Message);
            }

        }
        /// <summary>
        /// Only the first matching key is handled, so ReqResourceInfoByBiz wins when both keys are
        /// present. A null cfg, or a value that is not a boxed int (a boxed long, for example),
        /// throws, and the exception is caught and logged with no request sent.
        /// </summary>
        public void SetData(Dictionary<string, object> cfg)
        {
            try
            {
                if (cfg.ContainsKey("ReqResourceInfoByBiz"))
                {
                    int reqTyp = (int)cfg["ReqResourceInfoByBiz"];
                    GetResourceInfoByBizTimeLimit(reqTyp);
                }
                else if (cfg.ContainsKey("UpdateResourceInfoByBiz"))
                {
                    int reqTyp = (int)cfg["UpdateResourceInfoByBiz"];
                    GetResourceInfoByBiz(reqTyp);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("HYResourceMgr", "SetData: " + e.Message);
            }

        }
        private void ReadComResourceConfig()
        {
            try
            {
                // Keys equal values, so the dictionary works as a set of wanted types. The
                // ContainsKey checks stop Add from throwing ArgumentException if this runs again.
                int HYGLOBAL_RESOURCE_FLAG_ITEM = 1;
                if (!vResourceType.ContainsKey(HYGLOBAL_RESOURCE_FLAG_ITEM))
                {
                    vResourceType.Add(HYGLOBAL_RESOURCE_FLAG_ITEM, HYGLOBAL_RESOURCE_FLAG_ITEM);
                }
                int HYGLOBAL_RESOURCE_FLAG_AVATAR = 8;
                if (!vResourceType.ContainsKey(HYGLOBAL_RESOURCE_FLAG_AVATAR))
                {
                    vResourceType.Add(HYGLOBAL_RESOURCE_FLAG_AVATAR, HYGLOBAL_RESOURCE_FLAG_AVATAR);
                }
                // Hands the set of wanted types, 1 and 8, to ComResourceHelper.
                ComResourceHelper.Instance.SetMapBizVersionByType(vResourceType);
            }
            catch(Exception e)
            {
                LogUtils.Error("HYResourceMgr", "ReadComResourceConfig: " + e.Message);
            }
 
        }
        /// <summary>
        /// Starts at 0 ticks, far more than five minutes before DateTime.Now.Ticks, so the first
        /// throttled call always goes to the network.
        /// </summary>
        private long LastClickTime { get; set; }

        private void GetResourceInfoByBizTimeLimit(int reqType)
        {
            try
            {
                // Within five minutes of the last network request made through this path, no
                // request is sent and the cached version map is posted instead. Example: a request
                // at minute 0 goes out, a call at minute 4 only posts a notice, and a call at
                // minute 6 sends a request and restarts the window.
                if (DateTime.Now.Ticks - LastClickTime <= TimeSpan.FromMinutes(5).Ticks)
                {
                    MsgService.PostMsg(new ResourceNotice
                    {
                        vResourceType = vResourceType,
                        mapBizVersion = ComResourceHelper.Instance.GetMapBizVersion(),
                        ReqType = reqType

                    });
                }
                else
                {
                    // The timestamp is set before the request is sent, so a request that fails
                    // still opens a new five-minute window. Direct calls via
                    // UpdateResourceInfoByBiz never touch it.
                    LastClickTime = DateTime.Now.Ticks;
                    GetResourceInfoByBiz(reqType);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("HYResourceMgr", "GetResourceInfoByBizTimeLimit: " + e.Message);
            }
        }
        private void GetResourceInfoByBiz(int reqType)
        {
            try
            {
                ZENTERIX.GetResourceInfoByBizReq req = new ZENTERIX.GetResourceInfoByBizReq();

                req.tUserId = BelvaTra.FXService.Instance.UserId(true);
                req.mBizVersion = ComResourceHelper.Instance.GetMapBizVersion();
                // reqType travels in reqContext so that the response handler can return it as
                // ResourceNotice.ReqType.
                TafReq treq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(req, "wupui", "getResourceInfoByBiz"),
                    OnCallRsp = OnGetResourceInfoByBizRsp,
                    reqContext = reqType
                };
                // The reply arrives in OnGetResourceInfoByBizRsp. If building the request throws,
                // nothing is sent and no notice follows.
                NetService.Instance.Req(treq);
            }
            catch (Exception e)
            {
                LogUtils.Error("HYResourceMgr", "GetResourceInfoByBiz: " + e.Message);
            }

        }
        private void OnGetResourceInfoByBizRsp(TafRsp obj)
        {
            // Created before the try block so the finally block can always push it. On any early
            // return or exception it is empty or only partly filled.
            Dictionary<int, ConcurrentDictionary<string, ResourceItem>> resourceInfos = new Dictionary<int, ConcurrentDictionary<string, ResourceItem>>();
            try
            {


                // Each return below still runs the finally block, so listeners get a notice and an
                // empty update even when the response failed. retCode is checked only after the
                // packet has been unpacked.
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {

                    string s = string.Format("obj.iSuccess:{0}, obj.rspPack == null:{1}", obj.iSuccess, obj.rspPack == null);
                    LogUtils.Error("HYResourceMgr", s);
                	return;
				}
				ZENTERIX.GetResourceInfoByBizRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetResourceInfoByBizRsp>(obj.rspPack);
				if (rsp == null)
				{
					LogUtils.Error("HYResourceMgr", "rsp is null.");
					return;
				}
				if (obj.retCode != 0)
				{
					LogUtils.Error("HYResourceMgr", $"obj.retCode:{obj.retCode}");
					return;
				}
				// Versions are updated before any items are processed, so the notice posted in
				// finally reports the new version map.
				if (rsp.mBizVersion != null)
				{
					ComResourceHelper.Instance.UpdateVersion(rsp.mBizVersion);
				}

                if (rsp.vResource != null)
                {
                    ConcurrentDictionary<string, ResourceItem> ResourceInfo;
                    foreach (ZENTERIX.UniformResourceInfo uniFormRes in rsp.vResource)
                    {
                        int biztype = uniFormRes.iBizType;
                        if (uniFormRes.vDeletedId != null)
                        {
                            // Deletions go straight to ComResourceHelper, while new items are
                            // collected and pushed only in the finally block.
                            foreach (string resIds in uniFormRes.vDeletedId)
                            {
                                ComResourceHelper.Instance.DeleteResourceById(biztype, resIds);
                            }
                        }
                        ResourceInfo = new ConcurrentDictionary<string, ResourceItem>();
                        if (uniFormRes.vItem != null)
                        {
                            foreach (ZENTERIX.UniformResourceItem item in uniFormRes.vItem)
                            {
                                // A repeated sId within one business type overwrites the earlier
                                // entry's vData, so the last item wins. Example: items a:X then
                                // a:Y leave a holding Y.
                                if (ResourceInfo.ContainsKey(item.sId))
                                {
                                    if (ResourceInfo[item.sId] != null)
                                    {
                                        ResourceInfo[item.sId].vData = item.vData;
                                        ResourceInfo[item.sId].sId = item.sId;
                                    }
                                }
                                else
                                {
                                    ResourceItem resourceItem = new ResourceItem()
                                    {
                                        sId = item.sId,
                                        vData = item.vData
                                    };
                                    ResourceInfo.TryAdd(item.sId, resourceItem);
                                }
                            }
                        }
                        // If vResource lists the same business type twice, the later dictionary
                        // replaces the earlier one instead of merging with it. Deletions from both
                        // entries have already been applied.
                        if (resourceInfos.ContainsKey(biztype))
                        {
                            resourceInfos[biztype] = ResourceInfo;
                        }
                        else
                        {
                            resourceInfos.Add(biztype, ResourceInfo);
                        }
                    }
                    LogUtils.Log("HYResourceMgr", $"rsp.vResource.Count = {rsp.vResource.Count}");
                }
                else
                {
                    LogUtils.Error("HYResourceMgr", "rsp.vResource is null.");
                }
            }
            catch (Exception e)
            {

                LogUtils.Error("HYResourceMgr", "OnGetResourceInfoByBizRsp: " + e.Message);
            }
            finally
            {
                // Runs on success and after any caught failure, pushing the collected dictionaries
                // and then a notice that carries the request type back from reqContext.
                ComResourceHelper.Instance.UpdateResource(resourceInfos);
                MsgService.PostMsg(new ResourceNotice
                {
                    vResourceType = vResourceType,
                    mapBizVersion = ComResourceHelper.Instance.GetMapBizVersion(),
                    ReqType = (int)obj.reqContext
                });
                // Badge information is refreshed last, after the resources have been updated.
                BelvaTra.NobleAgent.BagdeIcon.Instance.InsertCustomBadgeBaseInfo();
            }
        }
    }
}
