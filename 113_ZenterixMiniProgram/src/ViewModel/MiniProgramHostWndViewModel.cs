using System;
using System.Windows.Controls;
using BelvaTra.Log;
using Zenterix.MiniProgram.Api.Manager;

namespace Zenterix.MiniProgram.ViewModel
{
    /// <summary>
    /// The program a MiniProgramHostCtrl shows: its url, and the invoker that takes its API calls.
    /// </summary>
    class MiniProgramHostWndViewModel
    {
        public IApiInvoker ApiInvoker { get; set; }

        public ExtMainTypeInfo CurrentExtMainTypeInfo { get; set; }

        public string ExtMainConfig { get; set; }

        /// <summary>
        /// Query added to the program's url ("a=1&amp;b=2&amp;").
        /// </summary>
        public string UrlParam { get; set; }

        public void Initialize(UserControl hostCtrl, IJsInvoker jsInvoker)
        {
            ApiInvoker?.Initialize(hostCtrl, jsInvoker);
        }

        public void UnInitialize()
        {
            ApiInvoker?.CleanUp();
        }

        public string GetUrl()
        {
            var url = CurrentExtMainTypeInfo?.GetUrl() ?? "";
            if (string.IsNullOrEmpty(UrlParam))
            {
                return url;
            }

            return url + (url.Contains("?") ? "&" : "?") + UrlParam;
        }

        /// <summary>
        /// True (navigation cancelled) when the url is an API call, which is then run.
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
                Logging.Impl.Error($"Handle Navigate to Url Event Failed! url=>{url}, exception=>{e}");
            }

            return false;
        }
    }
}
