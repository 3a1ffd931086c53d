using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.UI;
using Newtonsoft.Json;
using ShareGameCenterMsg.H5Msg;
using SynoTec.ReCharge.Module;

namespace SynoTec.ReCharge.WeChatGame
{
    /// <summary>
    /// The emulator game windows: ShowAdWnd opens one on the main client's request; the pages'
    /// install, download and launch calls go to the main client as GSStateReq, whose GSStateRsp
    /// answers are passed to the windows that listen for the package.
    /// </summary>
    public class EmuAppViewModel
    {
        private static readonly Lazy<EmuAppViewModel> lazyInstance = new Lazy<EmuAppViewModel>(() => new EmuAppViewModel());
        public static EmuAppViewModel Instance => lazyInstance.Value;

        private readonly List<EmuAppWnd> _wnds = new List<EmuAppWnd>();

        public void ShowAdWnd(string sUrls, int width, int height, int showType)
        {
            if (string.IsNullOrEmpty(sUrls))
                return;
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    var wnd = new EmuAppWnd(sUrls, width, height);
                    wnd.Closed += (s, e) => { lock (_wnds) { _wnds.Remove(wnd); } };
                    lock (_wnds)
                    {
                        _wnds.Add(wnd);
                    }
                    wnd.Show();
                    LogHelper.LogInfo($"EmuApp ShowAdWnd type:{showType} url:{sUrls}");
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("EmuApp ShowAdWnd exception: " + ex.Message);
                }
            });
        }

        public void GetInstallState(AppInfo info, EmuJsCallInterface callback)
        {
            SendReq(GSOperateType.GS_OPERATE_TYPE_INIT, info);
        }

        public void DownloadApp(AppInfo info)
        {
            SendReq(GSOperateType.GS_OPERATE_TYPE_DOWNLOAD, info);
        }

        public void DownloadProgress(AppInfo info)
        {
            SendReq(GSOperateType.GS_OPERATE_TYPE_INSTALL, info);
        }

        public void LaunchApp(AppInfo info)
        {
            SendReq(GSOperateType.GS_OPERATE_TYPE_LAUNCH, info);
        }

        public void LaunchPcGame(PcGameInfo info)
        {
            if (info == null)
                return;
            AppletClient.Instance.SendEmuApp(new GSStateReq
            {
                OpType = GSOperateType.GS_OPERATE_TYPE_LAUNCH,
                sPackageName = info.ShowName ?? "",
                sAppInfo = JsonConvert.SerializeObject(info)
            });
        }

        private void SendReq(GSOperateType opType, AppInfo info)
        {
            if (info == null)
                return;
            AppletClient.Instance.SendEmuApp(new GSStateReq
            {
                OpType = opType,
                sPackageName = info.PackageName ?? "",
                sAppInfo = JsonConvert.SerializeObject(info)
            });
        }

        /// <summary>
        /// The main client's state of a package, to each window bound to it.
        /// </summary>
        public void OnGSStateRsp(GSStateRsp rsp)
        {
            if (rsp == null)
                return;
            List<EmuAppWnd> wnds;
            lock (_wnds)
            {
                wnds = _wnds.ToList();
            }
            var name = rsp.sPackageName ?? "";
            foreach (var wnd in wnds)
            {
                var js = wnd.GetJsCallInterface();
                if (js == null)
                    continue;
                if (rsp.PcGameLaunchResult != PCGameLaunchResultEnum.None && wnd.IsBindLaunchPcGameInfo(name))
                {
                    js.OnLaunchPcGameInfo(name, (int)rsp.PcGameLaunchResult, rsp.sDesc);
                    continue;
                }
                switch (rsp.OpType)
                {
                    case GSOperateType.GS_OPERATE_TYPE_DOWNLOAD:
                        if (wnd.IsBindDownloadInfo(name))
                            js.OnDownloadProgress(name, (int)rsp.DownloadingState, rsp.iProgress);
                        break;
                    case GSOperateType.GS_OPERATE_TYPE_LAUNCH:
                    case GSOperateType.GS_OPERATE_TYPE_QUIT:
                        if (wnd.IsBindLaunchAppInfo(name))
                            js.OnLaunchStateV2(name, (int)rsp.LaunchingState, rsp.sDesc);
                        break;
                    default:
                        if (wnd.IsBindListenAppInfo(name))
                            js.OnInstallStateV2(name, (int)rsp.InstallState, rsp.iProgress);
                        break;
                }
            }
        }
    }
}
