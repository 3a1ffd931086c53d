/*
 * Built-in bridge methods that page script reaches through H5SupportSDK, which finds them by name
 * and passes an H5SdkApi as the first argument. Each method answers through that object. AppInfo
 * and ScreenSize are returned as they stand, so an unset property produces a bare ok reply.
 */
using System;
using System.Diagnostics;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.UiComponent.H5SDK.Parameters;
using Zenterix.UiComponent.H5SDK.Responses;
using Zenterix.IPC.Log;

namespace Zenterix.UiComponent.H5SDK
{
    class H5CommonSdk
    {
        public GetAppInfoResponse AppInfo { get; set; }

        public ScreenSizeResponse ScreenSize { get; set; }

        /// <summary>
        /// 通讯通道是否可以使用。可以使用接口时，api事件回调。可以通过GetScreenSize接口判断，如果获取成功，则表示通讯通道已经建立，可以使用
        /// </summary>
        /// <param name="api"></param>
        public void ready(H5SdkApi api)
        {
            api.Finish();
        }

        /// <summary>
        /// 获取各平台通用业务数据信息
        /// </summary>
        /// <param name="api"></param>
        public void getAppInfo(H5SdkApi api)
        {
            api.Finish(AppInfo);
        }

        /// <summary>
        /// 获取系统屏幕分辨率信息
        /// </summary>
        /// <param name="api"></param>
        public void getScreenSize(H5SdkApi api)
        {
            api.Finish(ScreenSize);
        }

        /// <summary>
        /// 用默认浏览器打开指定的web url地址
        /// </summary>
        /// <param name="api"></param>
        public void openUrl(H5SdkApi api, OpenUrlParams openUrlParams)
        {
            Uri uri;
            if (Uri.TryCreate(openUrlParams?.url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(new ProcessStartInfo(openUrlParams.url));
            }
            api.Finish();
        }

        public void showLogin(H5SdkApi api)
        {
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ReqLoginWnd());

            api.Finish();
        }

        public void log(H5SdkApi api, LogParameters log)
        {
            api.Finish();

            //H5日志打点
            Logging.Impl.Info("H5SDK Log Info. msg=>" + log.msg);
        }
    }
}
