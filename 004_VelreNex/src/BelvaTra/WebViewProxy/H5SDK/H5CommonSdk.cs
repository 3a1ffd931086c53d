/*
 * Supplies the default page-callable methods for the script bridge. Each method takes the H5SdkApi
 * of one script call and completes it with Finish, so the page's callback fires even when the
 * method does nothing else. Info replies come from AppInfo and ScreenSize, which the host must
 * fill in before the page asks.
 */
using BelvaTra.WebViewProxy.H5SDK.Parameters;
using BelvaTra.WebViewProxy.H5SDK.Responses;

using System;
using System.Diagnostics;


namespace BelvaTra.WebViewProxy.H5SDK
{
    internal class H5CommonSdk
    {
        public GetAppInfoResponse AppInfo { get; set; }
        public ScreenSizeResponse ScreenSize { get; set; }

        /// <summary>
        /// 此接口已经兼容,不需要页面处理了
        /// </summary>
        /// <param name="api"></param>
        public void ready(H5SdkApi api)
        {
            api.Finish(null);
        }

        //
        // 摘要:
        //     获取应用信息
        public void getAppInfo(H5SdkApi api)
        {
            // Sends whatever AppInfo holds at call time, which is null if it was never assigned.
            api.Finish(AppInfo);
        }
        //
        // 摘要:
        //     获取屏幕尺寸
        public void getScreenSize(H5SdkApi api)
        {
            api.Finish(ScreenSize);
        }

        //
        // 摘要:
        //     打开指定网页
        public void openUrl(H5SdkApi api, OpenUrlParams openUrlParams)
        {
            // Only absolute http or https addresses reach the OS shell. Relative paths, other
            // schemes and unparsable text are skipped silently, but the call still finishes.
            if (Uri.TryCreate(openUrlParams.url, UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                _ = Process.Start(new ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });
            }
            api.Finish();
        }
        //
        // 摘要:
        //     弹出登录框
        public void showLogin(H5SdkApi api)
        {
            api.Finish();
        }
        //
        // 摘要:
        //     记录信息到系统日志中
        public void log(H5SdkApi api, LogParameters log)
        {
            // Finish runs before logging, so the page gets its reply even if writing the log
            // fails.
            api.Finish();

            Logging.Info("H5SDK Log Info. msg=>" + log.msg, 3);
        }
    }
}
