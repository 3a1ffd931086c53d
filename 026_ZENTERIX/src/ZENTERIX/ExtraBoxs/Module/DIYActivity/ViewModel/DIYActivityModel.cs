using System;
using System.Collections.Generic;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.WelriVo;
using Wup;
using Wup.Jce;
using ZENTERIX;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel
{
    /// <summary>
    /// The room the DIY activities run in (anchor, room, game, living state) and the viewer's noble
    /// info, which the activity pages read through the H5 bridge.
    /// </summary>
    public class DIYActivityModel : ViewModelBase
    {
        public static DIYActivityModel Instance { get; } = new DIYActivityModel();

        public long lPid { get; set; }
        public int iRoomId { get; set; }
        public int iGameId { get; set; }
        public string sPresenterNick { get; set; } = "";
        public string sPresenterAvatar { get; set; } = "";
        public bool bAnchorStartLive { get; set; }
        public NobleInfo tNobleInfo { get; set; }
        public UserProfile tUserProfile { get; set; }

        private int _iSmallCardActivityId;
        /// <summary>
        /// The DIY activity shown as the revenue bar's small car instead of as a panel button.
        /// </summary>
        public int iSmallCardActivityId
        {
            get => _iSmallCardActivityId;
            set => Set("iSmallCardActivityId", ref _iSmallCardActivityId, value);
        }

        public void PostMsg(JceStruct msg)
        {
            MsgService.PostMsg(msg, MsgBusCrossMode.kCrossProcess, null, null);
        }

        internal void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (cfg.ContainsKey("AnchorLivingEvent"))
                {
                    // The anchor page sends the living state as a BeginLiving.
                    if (cfg["AnchorLivingEvent"] is BeginLiving living)
                    {
                        bAnchorStartLive = living.bEnter;
                    }
                    return;
                }
                if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    BeginLiving living = WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as JceStruct);
                    if (living == null || !living.bEnter)
                    {
                        return;
                    }
                    lPid = living.lPid;
                    iRoomId = living.iRoomId;
                    iGameId = living.iGameId;
                    sPresenterNick = living.sPNick;
                    sPresenterAvatar = living.sAvatarUri;
                    bAnchorStartLive = living.iLiving == 1;
                    ReqNobleInfo();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void ReqNobleInfo()
        {
            if (FXService.Instance.lUid == 0)
            {
                return;
            }
            NobleInfoReq req = new NobleInfoReq();
            req.tUserId = FXService.Instance.UserId();
            req.lUid = req.tUserId.lUid;
            TafReq pack = new TafReq();
            pack.reqPack = WupHelper.MakeupPacket<NobleInfoReq>(req, "NobleServer", "GetNobleInfo");
            pack.OnCallRsp += (TafRsp rsp) =>
            {
                if (rsp == null || rsp.rspPack == null)
                {
                    return;
                }
                var nobleRsp = WupHelper.PacketToResp<NobleInfoRsp>(rsp.rspPack);
                if (nobleRsp != null)
                {
                    tNobleInfo = nobleRsp.tInfo;
                }
            };
            NetService.Instance.Req(pack);
        }
    }
}
