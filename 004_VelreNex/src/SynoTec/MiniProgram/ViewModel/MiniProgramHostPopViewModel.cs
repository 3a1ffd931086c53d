using System;
using System.Windows;
using BelvaTra;
using SynoTec.MiniProgram.Api.Manager;
using SynoTec.MiniProgram.Ext;

namespace SynoTec.MiniProgram.ViewModel
{
    /// <summary>
    /// The view model of an independent popup window (PopupIndepWindow): the mini program it runs,
    /// the API invoker its page calls go to, its url and whether it shows in the taskbar.
    /// </summary>
    internal class MiniProgramHostPopViewModel
    {
        public IApiInvoker ApiInvoker { get; set; }

        public ExtMainTypeInfo CurrentExtMainTypeInfo { get; set; }

        public string UrlParam { get; set; }

        public bool showTaskbar { get; set; }

        public void Initialize(Window hostWnd, IJsInvoker jsInvoker)
        {
            ApiInvoker?.Initialize(hostWnd, jsInvoker);
        }

        public void UnInitialize()
        {
            ApiInvoker?.CleanUp();
        }

        /// <summary>
        /// The endpoint's viewer page, with the popup's parameters as its query.
        /// </summary>
        public string GetUrl()
        {
            var path = CurrentExtMainTypeInfo?.ExtEndpoint?.extViewerPath ?? "";
            if (string.IsNullOrEmpty(UrlParam))
            {
                return path;
            }
            return path + (path.Contains("?") ? "&" : "?") + UrlParam;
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
    }
}
