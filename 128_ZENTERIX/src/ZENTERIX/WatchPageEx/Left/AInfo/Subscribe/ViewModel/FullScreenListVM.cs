using System;
using System.Collections.Generic;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using Wup;
using ZENTERIX;
using Zenterix.WatchPageEx.Left.AInfo.Subscribe.Model;

namespace Zenterix.WatchPageEx.Left.AInfo.Subscribe.ViewModel
{
    /// <summary>
    /// The full-screen followed list: the streamers the viewer follows who are living, asked
    /// each time the popup opens (getSubscribeToUserList, as the main client's subscribe page).
    /// LeftContainer places the popup closed, and nothing in the code opens it.
    /// </summary>
    public class FullScreenListVM : ViewModelBase
    {
        private static readonly Lazy<FullScreenListVM> LazyInstance = new Lazy<FullScreenListVM>(() => new FullScreenListVM());
        public static FullScreenListVM Instance => LazyInstance.Value;

        private List<SubscribeItem> _vSubscribeItems = new List<SubscribeItem>();
        public List<SubscribeItem> vSubscribeItems
        {
            get => _vSubscribeItems;
            set => Set(ref _vSubscribeItems, value);
        }

        public void CheckUpdateSubscribeList()
        {
            try
            {
                if (!FXService.Instance.bLogined)
                {
                    vSubscribeItems = new List<SubscribeItem>();
                    return;
                }
                var req = new SubscribeToListReq();
                req.tId = FXService.Instance.UserId();
                req.tFrom = new Subscriber() { iType = 1, sKey = FXService.Instance.lUid.ToString() };

                var tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getSubscribeToUserList");
                tafReq.OnCallRsp += OnGetSubscribeList;
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void OnGetSubscribeList(TafRsp tafRsp)
        {
            try
            {
                if (tafRsp == null || tafRsp.rspPack == null || tafRsp.retCode != 0)
                    return;
                var rsp = WupHelper.PacketToResp<SubscribeToUserListRsp>(tafRsp.rspPack);
                if (rsp?.vSubscribers == null)
                    return;

                var items = new List<SubscribeItem>();
                foreach (var item in rsp.vSubscribers)
                {
                    if (!item.bLiving || item.tLive == null)
                        continue;
                    items.Add(new SubscribeItem
                    {
                        bLive = true,
                        lPresenterId = item.tLive.lUid,
                        sNick = item.tLive.sNick,
                        sGame = item.tLive.sGameName,
                        sAvtar = item.tLive.sAvatarUrl,
                        sLiveDesc = item.tLive.sLiveDesc,
                        sCoverImageUrl = item.tLive.sVideoCaptureUrl,
                    });
                }
                vSubscribeItems = items;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
