using System;
using System.Collections.Generic;
using BelvaTra;
using BelvaTra.Net;
using Wup;
using Zenterix.Update.ViewModel;

namespace Zenterix.Update
{
    /// <summary>
    /// The update core the "model" generation's settings (129) asks: it reads mobileui.getMobileUpdateInfo
    /// for the red point, and leaves the update itself to UpdateVM, which acts on the update's type.
    /// </summary>
    public class MainUP
    {
        public static MainUP Instance => _lazy.Value;
        private static readonly Lazy<MainUP> _lazy = new Lazy<MainUP>(() => new MainUP());

        public bool bExistUPInfo { get; private set; }

        /// <summary>A newer version is out.</summary>
        public bool bNeedRedPoint { get; private set; }

        /// <summary>The update is forced (type 2), so the point stays even once clicked.</summary>
        public bool bRedPointForever { get; private set; }

        /// <summary>The update is a silent one (type 3).</summary>
        public bool _bUpdateSilence { get; private set; }

        public string sTargetVersion { get; private set; } = "";

        /// <summary>onInfo gets (a newer version is out, that version) when the answer comes.</summary>
        public void ReqUpdateInfo(Action<bool, string> onInfo)
        {
            try
            {
                var req = new ZENTERIX.GetMobileUpdateInfoReq
                {
                    tId = FXService.Instance.UserId(false),
                    sSystemMobileInfo = "",
                    sMd5 = "",
                    mpDynamicScript = new Dictionary<string, string>(),
                    mpVariableType = new Dictionary<string, int>(),
                };
                var _req = new TafReq();
                _req.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getMobileUpdateInfo");
                _req.OnCallRsp = (obj) =>
                {
                    try
                    {
                        if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                        {
                            LogHelper.LogError("getMobileUpdateInfo fail.");
                            return;
                        }
                        var rsp = WupHelper.PacketToResp<ZENTERIX.GetMobileUpdateInfoRsp>(obj.rspPack);
                        if (rsp == null)
                        {
                            return;
                        }
                        bNeedRedPoint = rsp.iIsUpdate == 1;
                        bRedPointForever = bNeedRedPoint && rsp.iIsUpdateType == 2;
                        _bUpdateSilence = bNeedRedPoint && rsp.iIsUpdateType == 3;
                        sTargetVersion = rsp.sNewVersion ?? "";
                        bExistUPInfo = true;
                        onInfo?.Invoke(bNeedRedPoint, sTargetVersion);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };
                NetService.Instance.Req(_req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// A user's click asks afresh and runs the updater whatever the version (as the client's EnterUpdate
        /// does); otherwise UpdateVM asks and runs the update its type names.
        /// </summary>
        public void ExecUpdate(bool bUserClick)
        {
            if (bUserClick)
            {
                UpdateVM.Instance.DoubleCheckUpdateInfo();
            }
            else
            {
                UpdateVM.Instance.ReqUpdateInfo(true);
            }
        }

        public void ShowUpdate()
        {
            ExecUpdate(true);
        }
    }
}
