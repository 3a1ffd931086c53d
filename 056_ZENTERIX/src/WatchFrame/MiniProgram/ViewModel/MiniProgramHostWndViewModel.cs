/*
 * View model for the mini program host window that routes navigation URLs to an IApiInvoker and
 * exposes the current ExtMain's URL. Initialize and UnInitialize bracket the invoker's use through
 * its Initialize and CleanUp calls. OnHandleNavigateToUrlEvent returns true only when the invoker
 * recognizes the URL as an API call and InvokeApi returns without throwing.
 */
using System;
using GalaSoft.MvvmLight;
using ZENTERIX;
using Zenterix.WatchFrame.MiniProgram.Api.Manager;
using Zenterix.WatchFrame.MiniProgram.Ext;
using Zenterix.WatchFrame.MiniProgram.Layout;

namespace Zenterix.WatchFrame.MiniProgram.ViewModel
{
    class MiniProgramHostWndViewModel:ViewModelBase
    {
        public IApiInvoker ApiInvoker { get; set; }

        public ExtMain CurrentExtMain { get; set; }
        public Util.ExtConfig ExtMainConfig { get; set; }
        public bool OnHandleNavigateToUrlEvent(string url)
        {
            try
            {
                // A null or unparsable url throws here and ends in the catch, which logs it and
                // returns false.
                var uri = new Uri(url);
                if (ApiInvoker?.IsApiCall(uri) == true)
                {
                    ApiInvoker.InvokeApi(uri);
                    return true;
                }
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog($"Handle Navigate to Url Event Failed! url=>{url}, exception=>{e}", true));
            }

            return false;
        }

        public void Initialize( MiniProgramHostWnd hostWnd)
        {
            // The host window is passed as both arguments. With no ApiInvoker set, nothing is
            // initialized.
            ApiInvoker?.Initialize(hostWnd, hostWnd);
        }

        public String GetUrl()
        {
            return ExtUrl.ExtractUrl(CurrentExtMain);
        }

        public void UnInitialize()
        {
            ApiInvoker?.CleanUp();
        }
    }
}
