using System;
using System.Collections.Generic;
using System.Diagnostics;
using BelvaTra.Log;
using BelvaTra.Net;
using CP.MsgMgr;
using Wup;

namespace CP.Update
{
    /// <summary>
    /// The update check of the cloud-game client: asks mobileui.getMobileUpdateInfo for this
    /// client, tells whether a newer version is out, and opens its package for download.
    /// </summary>
    public class MainUP
    {
        public static MainUP Instance => _lazy.Value;
        private static Lazy<MainUP> _lazy = new Lazy<MainUP>(() => { return new MainUP(); });

        public bool bExistUPInfo { get; private set; }
        public bool bNeedRedPoint { get; private set; }
        public string sTargetVersion { get; private set; } = "";
        public string sAppUrl { get; private set; } = "";

        /// <summary>onInfo gets (a newer version is out, that version) when the answer comes.</summary>
        public void ReqUpdateInfo(Action<bool, string> onInfo)
        {
            try
            {
                var req = new ZENTERIX.GetMobileUpdateInfoReq
                {
                    tId = CenterInfo.Instance.UserId(),
                    mpDynamicScript = new Dictionary<string, string>(),
                    mpVariableType = new Dictionary<string, int>(),
                };
                MsgServer.Instance.Req(new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "mobileui", "getMobileUpdateInfo"),
                    OnCallRsp = rsp =>
                    {
                        try
                        {
                            if (rsp == null || rsp.iSuccess != 0 || rsp.rspPack == null)
                            {
                                Logging.Impl.Error("getMobileUpdateInfo fail.");
                                return;
                            }
                            var info = WupHelper.PacketToResp<ZENTERIX.GetMobileUpdateInfoRsp>(rsp.rspPack);
                            if (info == null)
                            {
                                return;
                            }
                            bExistUPInfo = true;
                            bNeedRedPoint = info.iIsUpdate != 0;
                            sTargetVersion = info.sNewVersion ?? "";
                            sAppUrl = info.sAppUrl ?? "";
                            onInfo?.Invoke(bNeedRedPoint, sTargetVersion);
                        }
                        catch (Exception e)
                        {
                            Logging.Impl.Exception(e.Message);
                        }
                    }
                });
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(e.Message);
            }
        }

        /// <summary>
        /// Opens the package of the newer version; without a known one, asks again and opens it
        /// when the answer names one.
        /// </summary>
        public void ShowUpdate()
        {
            if (!bNeedRedPoint || string.IsNullOrEmpty(sAppUrl))
            {
                ReqUpdateInfo((bUpdate, sVersion) =>
                {
                    if (bUpdate && !string.IsNullOrEmpty(sAppUrl))
                    {
                        OpenPackage();
                    }
                });
                return;
            }
            OpenPackage();
        }

        private void OpenPackage()
        {
            try
            {
                Logging.Impl.Info($"update to {sTargetVersion}: {sAppUrl}");
                Process.Start(new ProcessStartInfo(sAppUrl) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                Logging.Impl.Exception(e.Message);
            }
        }
    }
}
