using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using SynoTec.MiniProgram.Api.Manager;
using SynoTec.MiniProgram.Api.Model;
using SynoTec.MiniProgram.Ext;
using SynoTec.MiniProgram.Layout;
using SynoTec.MiniProgram.Util;

namespace SynoTec.MiniProgram.ViewModel
{
    /// <summary>
    /// The view model of a mini program's window or panel control: the mini program and its size,
    /// the API invoker its page calls go to, the H5 popups it opened, and its load-quality events.
    /// </summary>
    internal class MiniProgramHostWndViewModel
    {
        private const string kEnergyBeanPopupName = "energyBean";

        internal IApiInvoker ApiInvoker { get; set; }

        public ExtMainTypeInfo CurrentExtMainTypeInfo { get; set; }

        public ExtConfig ExtMainConfig { get; set; } = new ExtConfig();

        public string UrlParam { get; set; }

        public bool bIsH5PopupWnd { get; set; }

        public H5PopupPara H5PopupParam { get; set; }

        internal IH5PopupWinManager H5PopupWinMgr { get; set; }

        /// <summary>
        /// The H5 popups this window opened, by popup name; they close with it.
        /// </summary>
        internal Dictionary<string, MiniProgramHostWnd> dictChildH5MiniAppPopup { get; } = new Dictionary<string, MiniProgramHostWnd>();

        public bool bLiveRoomRelated { get; set; }

        public bool showTaskbar { get; set; } = true;

        public string sExtQualityReportType { get; set; } = "";

        public string sCurQualitySessionId { get; set; } = Guid.NewGuid().ToString("N");

        public void Initialize(Window hostWnd)
        {
            ApiInvoker?.Initialize(hostWnd, hostWnd as IJsInvoker);
        }

        public void Initialize(UserControl hostCtrl, IJsInvoker jsInvoker)
        {
            ApiInvoker?.Initialize(hostCtrl, jsInvoker);
        }

        public void UnInitialize()
        {
            ApiInvoker?.CleanUp();
        }

        public string GetExtUuid()
        {
            return CurrentExtMainTypeInfo?.ExtMain?.extUuid ?? "";
        }

        /// <summary>
        /// The endpoint's viewer page (an H5 popup's own url), with the parameters as its query.
        /// </summary>
        public string GetUrl()
        {
            var path = !string.IsNullOrEmpty(H5PopupParam?.url) ? H5PopupParam.url : CurrentExtMainTypeInfo?.ExtEndpoint?.extViewerPath ?? "";
            if (string.IsNullOrEmpty(UrlParam))
            {
                return path;
            }
            return path + (path.Contains("?") ? "&" : "?") + UrlParam;
        }

        /// <summary>
        /// A load step of the mini program (QualityConst key); bEnd marks the last step of a load.
        /// </summary>
        public void ReportEvent(string eventKey, bool bEnd = false, bool bSuccess = true)
        {
            LogHelper.LogInfo($"MiniProgram quality ext=>{GetExtUuid()} type=>{sExtQualityReportType} session=>{sCurQualitySessionId} event=>{eventKey} end=>{bEnd} success=>{bSuccess}");
        }

        public void ResetQualityData()
        {
            sCurQualitySessionId = Guid.NewGuid().ToString("N");
        }

        public void OnHandleJsCallEvent(string call)
        {
            try
            {
                ApiInvoker?.InvokeApiEx(call);
            }
            catch (Exception e)
            {
                LogHelper.LogError($"Handle Js Call Failed! call=>{call}, exception=>{e}");
            }
        }

        /// <summary>
        /// True when the url was an API call and went to the invoker; false lets the navigation go on.
        /// </summary>
        public bool OnHandleNavigateToUrlEvent(string url)
        {
            try
            {
                var uri = new Uri(url);
                if (ApiInvoker?.IsApiCall(uri) == true)
                {
                    ApiInvoker.InvokeApi(uri);
                    return true;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError($"Handle Navigate to Url Event Failed! url=>{url}, exception=>{e}");
            }
            return false;
        }

        /// <summary>
        /// Opens the mini program's H5 popup of that name, or brings back the one already open.
        /// </summary>
        internal void DoShowH5Popup(H5PopupPara para, MiniProgramHostWnd owner)
        {
            if (para == null || string.IsNullOrEmpty(para.name))
            {
                return;
            }
            if (H5PopupWinMgr?.TryActiveExistH5Popup(GetExtUuid(), para) == true)
            {
                return;
            }
            if (dictChildH5MiniAppPopup.TryGetValue(para.name, out var opened))
            {
                opened.WindowState = WindowState.Normal;
                opened.Activate();
                return;
            }
            var popup = new MiniProgramHostWnd();
            popup.ViewModel = new MiniProgramHostWndViewModel
            {
                CurrentExtMainTypeInfo = CurrentExtMainTypeInfo,
                ExtMainConfig = new ExtConfig { Width = para.layout.width, Height = para.layout.height },
                bIsH5PopupWnd = true,
                H5PopupParam = para,
                H5PopupWinMgr = H5PopupWinMgr,
                bLiveRoomRelated = bLiveRoomRelated,
                sExtQualityReportType = sExtQualityReportType,
            };
            popup.Owner = owner;
            popup.Closed += (s, e) => dictChildH5MiniAppPopup.Remove(para.name);
            dictChildH5MiniAppPopup[para.name] = popup;
            popup.Show();
        }

        /// <summary>
        /// The energy bean page opens as an H5 popup of its own name and size.
        /// </summary>
        internal void DoShowEnergyBeanWebWindow(EnergyBeanH5WindowParam param)
        {
            if (param == null)
            {
                return;
            }
            var para = new H5PopupPara { name = kEnergyBeanPopupName, url = param.url, titlelbar = true };
            para.layout.width = param.width;
            para.layout.height = param.height;
            DoShowH5Popup(para, null);
        }

        internal void DoClearEnergyBeanWebWindow()
        {
            if (dictChildH5MiniAppPopup.TryGetValue(kEnergyBeanPopupName, out var wnd))
            {
                wnd.Close();
            }
        }
    }
}
