/*
 * Offline ad model: works out whether the ad shows a video or an image and for how long, and
 * requests schedule information for the current user to build a forecast string. GetOfflineAdvInfo
 * sends the request through NetService with OnCallLiveSchedule as the callback, which fills
 * sLiveForecast. UpdateAdvInfo expects the base class to have filled the URLs and info objects
 * first.
 */
using BelvaTra;
using BelvaTra.Net;
using PriviZa;
using System;

namespace DaldeVio.Module.Advertise.Model
{
    public class OfflineAdvInfo : BaseAdvInfo
    {
        public PriviZa.Rsp.AdvertiseOfflineMsg advMsg = null;

        /// <summary>
        /// Video wins over image. ShowSec is used as it is, so an image with ShowSec 0 gets 15,
        /// while RewardAdvInfo multiplies ShowSec by 1000.
        /// </summary>
        public override void UpdateAdvInfo()
        {
            try
            {
                base.UpdateAdvInfo();
                if (String.IsNullOrEmpty(sVideoUrl) == false)
                {
                    iDuration = advVideoInfo.VideoDuration;
                    bHasVideo = true;
                }
                else if (String.IsNullOrEmpty(sImageUrl) == false)
                {
                    bHasVideo = false;
                    iDuration = advInfo.ShowSec;
                    if (iDuration == 0)
                    {
                        iDuration = 15;
                    }
                }
                else
                {
                    bHasVideo = false;
                    iDuration = 0;
                    LogHelper.AdvLogError(eAdvShowType, "sTransferVideoUrl, sVideoUrl and sImageUrl is empty!");
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString() ?? "");
            }
        }

        public void GetOfflineAdvInfo()
        {
            // A request within 100 ms of the last one is dropped; the comparison is in ticks,
            // where 100 ms is 1,000,000 ticks.
            if (
                DateTime.Now.Ticks - LastReqAdvTime <= TimeSpan.FromMilliseconds(100).Ticks)
            {
                LogHelper.AdvLogInfo(eAdvShowType, "重复请求主播时间表信息");
                return;
            }

            // The timestamp is set before sending, so the throttle applies even if the request
            // then fails.
            LastReqAdvTime = DateTime.Now.Ticks;

            ZENTERIX.GetPresenterLiveScheduleInfoReq req = new ZENTERIX.GetPresenterLiveScheduleInfoReq();
            req.tId = FXService.Instance.UserId(false);

            TafReq msg = new TafReq();
            msg.reqPack = Wup.WupHelper.MakeupPacket(req, "presenterui", "getPresenterLiveScheduleInfo");
            msg.OnCallRsp = OnCallLiveSchedule;
            NetService.Instance.Req(msg);
            LogHelper.AdvLogInfo(eAdvShowType, "请求主播时间表信息");
        }

        private void OnCallLiveSchedule(TafRsp tafRsp)
        {
            try
            {
                // A null response, a non-zero retCode or a missing packet only logs and leaves
                // sLiveForecast unchanged.
                if (tafRsp == null || tafRsp.retCode != 0 || tafRsp.rspPack == null)
                {
                    string str = "GetByBusinessRsp rsp is null! ";
                    if(tafRsp != null) str = $"GetByBusinessRsp rsp parm error! , retCode:{tafRsp.retCode}";
                    LogHelper.AdvLogError(eAdvShowType, str ?? "");
                    return;
                }

                ZENTERIX.GetPresenterLiveScheduleInfoRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetPresenterLiveScheduleInfoRsp>(tafRsp.rspPack);
                if (rsp != null)
                {
                    // Both fields empty gives the placeholder text; one empty gives the other
                    // appended with no separator; both set gives schedule, a full-width comma,
                    // then description. Example: schedule "20:00" with empty description gives the
                    // prefix followed by "20:00".
                    if (String.IsNullOrEmpty(rsp.sSchedule)
                        && String.IsNullOrEmpty(rsp.sDescription))
                    {
                        sLiveForecast = "直播预告：主播正在赶来...";
                    }
                    else if (String.IsNullOrEmpty(rsp.sSchedule)
                        || String.IsNullOrEmpty(rsp.sDescription))
                    {
                        sLiveForecast = "直播预告：" + rsp.sSchedule + rsp.sDescription;
                    }
                    else
                    {
                        sLiveForecast = "直播预告：" + rsp.sSchedule + "，" + rsp.sDescription;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString() ?? "");
            }
        }
    }
}
