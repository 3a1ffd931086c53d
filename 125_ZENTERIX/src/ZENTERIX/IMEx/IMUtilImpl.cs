/*
 * Carries out utility requests from the messaging module: opening login over the top window,
 * rewriting a URL with a web token, and posting bus messages that enter a live room or drive the
 * KeFu group window. The three window commands share one message type and differ only in
 * iCommandId 1, 2 or 3; only the show command carries a JSON payload. Every call swallows its own
 * exceptions except ReportException, which lets them reach the caller.
 */
using ZENROLIX.Wrapper.Interface;
using System;
using Wup.Jce;

namespace Zenterix.IMEx
{
    class IMUtilImpl : IIMUtil
    {
        private MsgBusImpl BusImpl { get; set; }
        public IMUtilImpl(MsgBusImpl msgBusImpl)
        {
            this.BusImpl = msgBusImpl;
        }

        public void OpenLogin()
        {
            try
            {
                BelvaTra.Login.LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// The callback gets the rewritten URL only when GetWebTokenUri returns without throwing;
        /// if it throws, the callback is never called.
        /// </summary>
        public void GetWebTokenUri(string oriUrl, Action<string> ActCallback)
        {
            try
            {
                var newUrl = BelvaTra.Login.LoginService.Instance.GetWebTokenUri(oriUrl);
                if (ActCallback != null)
                    ActCallback.Invoke(newUrl);
            }
            catch (Exception)
            {
            }
        }

        public void SwitchRoomQualityReport(long pid)
        {
            try
            {
                // Posts an EnterWatch with bEnter true for the given pid, and its sContext is
                // built by RoomViewVideoQuality from the IM click reason and that same pid.
                var reqEnterRoom = new VelreNex.SolvoVo.EnterWatch()
                {
                    bEnter = true,
                    lPid = pid,
                    BusinessName = "私信",
                    sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep.reason_im_click_normal, pid, "", "im to live room", 0, "pc.hypcexe.kiwi.entryroom.qs2")
                };
                BelvaTra.MsgBus.MsgService.PostMsg(reqEnterRoom);

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Unlike the other methods here, this one has no try block, so an exception from
        /// ExceptionReport.Report reaches the caller.
        /// </summary>
        public void ReportException(string module, int exceptionType, string exceptionDesc, string userdata, bool uploadLog)
        {
            BelvaTra.Report.ExceptionReport.Report(module, exceptionType, exceptionDesc, userdata, uploadLog);
        }

        /// <summary>
        /// Serialized with System.Text.Json, so the JSON keys are the property names, e.g.
        /// {"lSessionId":5,"sUrl":""}.
        /// </summary>
        public class ShowKeFuGroupWndCmdParam
        {
            public long lSessionId { get; set; }
            public string sUrl { get; set; } = "";
        }

        public void ShowKeFuGroupWindow(long lSessionId, string sUrl)
        {
            try
            {

                var showParam = new ShowKeFuGroupWndCmdParam();
                showParam.lSessionId = lSessionId;
                showParam.sUrl = sUrl;

                var req = new VelreNex.IM.IMToWeb2CommandMsg()
                {
                    iCommandId = 1,
                    sParam = System.Text.Json.JsonSerializer.Serialize(showParam)
                };
                BelvaTra.MsgBus.MsgService.PostMsg(req);
            }
            catch (Exception)
            {

            }

        }

        public void EnsureKeFuGroupWindowShow()
        {
            try
            {
                var req = new VelreNex.IM.IMToWeb2CommandMsg()
                {
                    iCommandId = 2,
                };
                BelvaTra.MsgBus.MsgService.PostMsg(req);
            }
            catch (Exception)
            {

            }
        }

        public void CloseKeFuGroupWindow()
        {
            try
            {
                var req = new VelreNex.IM.IMToWeb2CommandMsg()
                {
                    iCommandId = 3,
                };
                BelvaTra.MsgBus.MsgService.PostMsg(req);
            }
            catch (Exception)
            {

            }
        }

    }

}
