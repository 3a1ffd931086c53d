/*
 * Built-in handler methods that H5SupportSDK finds by reflection when page script calls a function
 * by name. Each takes the H5SdkApi for that call and ends it through api.Finish, which fires the
 * script callback. getAppInfo and getScreenSize return whatever response objects were assigned to
 * AppInfo and ScreenSize beforehand; if those are null, script gets a bare ok response.
 */
using System;
using System.Diagnostics;
using BelvaTra.Log;
using BelvaTra.WebViewCtrl.H5SDK.Parameters;
using BelvaTra.WebViewCtrl.H5SDK.Responses;

namespace BelvaTra.WebViewCtrl.H5SDK
{
    internal class H5CommonSdk
    {
        public GetAppInfoResponse AppInfo { get; set; }
        public ScreenSizeResponse ScreenSize { get; set; }
        
        public void ready(H5SdkApi api)
        {
            api.Finish();
        }

        public void getAppInfo(H5SdkApi api)
        {
           
            api.Finish(AppInfo);
        }
        public void getScreenSize(H5SdkApi api)
        {
            api.Finish(ScreenSize);
        }

        public void openUrl(H5SdkApi api, OpenUrlParams openUrlParams)
        {
            // Only absolute http or https URLs go to the shell; a null parameter object or any
            // other scheme is ignored, yet the call still finishes as ok.
            if (Uri.TryCreate(openUrlParams?.url, UriKind.Absolute, out Uri uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = openUrlParams.url,
                    UseShellExecute = true
                });
            }
            api.Finish();
        }

        public void showLogin(H5SdkApi api)
        {
            api.Finish();
        }
        
        public void log(H5SdkApi api, LogParameters log)
        {
            api.Finish();
            // Finish runs first, so if this line throws, for example on a null parameter object,
            // the dispatcher logs the error but sends no second response.
            Logging.Impl.Info($"H5SDK Log Info. msg=>{log.msg}");
        }
    }
}
