/*
 * A lazily created singleton that listens for app-wide bus messages and a server push, drives the
 * video view and player view models in response, and also formats and sends analytics events. The
 * private constructor installs the bus callback, registers the bus, and starts a background task
 * that registers the push handler. Bus messages are routed by comparing their uri with type names.
 * View-limit push notices make the player re-request its limit info, either at once or after a
 * random delay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelvaTra.UI;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Login;
using System.Text.Json;
using BelvaTra.Report;
using Zenterix.VideoPage.Module.VideoView;
using Zenterix.VideoPage.Module.VodPlayer.ViewModel;

namespace Zenterix.VideoPage.ViewModel
{
    public class IxraNiaVM : ViewModelBase
    {

        public static IxraNiaVM Instance
        {
            get
            {
                return _lazyVM.Value;
            }
        }
        /// <summary>
        /// Lazy&lt;T&gt; created without a mode argument is thread-safe, so concurrent first reads
        /// of Instance still build only one instance.
        /// </summary>
        private static Lazy<IxraNiaVM> _lazyVM = new Lazy<IxraNiaVM>(() =>
        {
            return new IxraNiaVM();
        });
      
        public MsgBusImpl m_bus = new MsgBusImpl();
        #region 基础函数
        private IxraNiaVM()
        {
            try
            {
                // The callback is assigned before the bus is registered, so a message delivered
                // right after registration already has a handler.
                m_bus.InvokeBusRecv = OnInvokeBusRecv;
                MsgService.Register(m_bus);

                #region 接收命令通知

                // Registration runs on a thread-pool task, so the constructor, and with it the
                // first Instance read, returns without waiting for it; errors are logged inside
                // the task.
                System.Threading.Tasks.Task.Factory.StartNew(
                    () => {
                        try
                        {
                            RegPushMsg();
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    }
                );
                #endregion
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        #region 接收命令通知

        /// <summary>
        /// 设置推送回调
        /// </summary>
        private void RegPushMsg()
        {
            NetService.Instance.RegisterSignal(1035102, HandleVideoViewLimitChangeNotice);
        }

        #endregion

        /// <summary>
        /// 视频观看次数限制发生变更
        /// </summary>
        private void HandleVideoViewLimitChangeNotice(List<byte> bytes)
        {
            try
            {
                // A null decode result ends handling with nothing requested.
                var pack = Wup.WupHelper.ByteToResp<ZENTERIX.VideoViewLimitChangeNotice>(bytes.ToArray());
                if (pack == null)
                    return;
                Int32 iSleepTime = 0;
                iSleepTime = (Int32)pack.lRandomDelayTimeMs;
                Random rdm = new Random();
                // Random.Next(0, n) returns a value in [0, n): for example, an lRandomDelayTimeMs
                // of 3000 gives 0 to 2999 ms, and 0 gives 0. A negative value makes Next throw,
                // and the outer catch logs it.
                iSleepTime = rdm.Next(0, iSleepTime);
                LogHelper.LogInfo(string.Format("[vlim] lVid:{0}, sPaymentPackageId:{1}, lRandomDelayTimeMs:{2}, iTime:{3}", 
                    VodPlayerVM.Instance.lCurVid, pack.sPaymentPackageId, pack.lRandomDelayTimeMs, iSleepTime));
                if (iSleepTime > 0)
                {
                    Task.Run(async () => {
                        try
                        {
                            // In the delayed path, limit info is requested only when a video is
                            // current and its payment package id equals the notice's. This check
                            // runs once, before the wait.
                            if (VodPlayerVM.Instance.lCurVid != 0 
                                && VodPlayerVM.Instance.sPaymentPackageId == pack.sPaymentPackageId)
                            {
                                if (iSleepTime > 0)
                                {
                                    await Task.Delay(iSleepTime);
                                }                                    
                                VodPlayerVM.Instance.ReqVideoLimitInfo();
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError("[vlim]" + ex.Message);
                        }
                    });
                }
                else
                {
                    // With no delay, the request is made at once on this thread, without the video
                    // and package check.
                    VodPlayerVM.Instance.ReqVideoLimitInfo();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("[vlim]" + ex.Message);
            }
        }

        #region 消息通知处理函数
        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, Object> objMap)
        {
            try
            {
                // Messages are matched by full type name, since typeof(T).ToString() gives the
                // namespace-qualified name. For a refresh, an iShowWebSite of 0 re-initializes the
                // view and reports a page view only while the UI is visible, 1 calls Refresh, and
                // any other value does nothing.
                if (uri == typeof(VelreNex.SolvoVo.RefreshPage).ToString())
                {
                    if (VideoViewVM.Instance.iShowWebSite == 0)
                    {
                        if (VideoViewVM.Instance.m_bUIVisible)
                        {
                            VideoViewVM.Instance.InitVideoView(true);
                            WelriTo.ReportEventWithPropParam("pageview/page", "", null, "视频", "");
                        }
                    }
                    else if (VideoViewVM.Instance.iShowWebSite == 1)
                    {
                        VideoViewVM.Instance.Refresh();
                    }
                }
                else if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    //处理登录状态变化
                    VodPlayerVM.Instance.HandleLoginStateChange();
                    // The player handles the login change before the payload is decoded. If
                    // decoding returns null, reading bLogined throws after the view has already
                    // been re-initialized, and the catch logs it.
                    LoginStateChangeNotcie pack = (LoginStateChangeNotcie)Wup.WupHelper.ByteToResp<LoginStateChangeNotcie>(data.ToArray());
                    VideoViewVM.Instance.lTagLastTime = 0;
                    VideoViewVM.Instance.InitVideoView(false);
                    if (!pack.bLogined)
                    {
                        VodPlayerVM.Instance.ClosePayVideoWnd();
                    }
                }
                else if (uri == typeof(VelreNex.Applet.CefSharpInitializeReady).ToString())
                {
                    // The flag is set before the callback runs, so a handler that reads
                    // bIsInitializeCef already sees true; with no subscriber, the ?. skips the
                    // call.
                    VideoViewVM.Instance.bIsInitializeCef = true;
                    VideoViewVM.Instance.ActCefSharpInitializeReady?.Invoke(true);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        #region 埋点
        public void WelriToReportWithParam(string sEvent,string sDesc,List<Tuple<string,string>> vEventParams)
        {
            // Builds a prop suffix with keys and values inserted as given, without escaping. For
            // example, [(vid,7),(pos,2)] gives &prop={"vid":"7",CRLF"pos":"2"CRLF}. An empty list
            // adds nothing, and a null list throws at Count, since nothing here catches it.
            string sPos = "";
            if (vEventParams.Count > 0)
            {
                sPos += "&prop={";
                for (int i = 0; i < vEventParams.Count; i++)
                {
                    sPos += "\"" + vEventParams[i].Item1 + "\":\"" + vEventParams[i].Item2 + "\"";
                    if (i + 1 < vEventParams.Count)
                    {
                        sPos += ",\r\n";
                    }
                }
                sPos += "\r\n}";
            }
            WelriTo.ReportEvent(sEvent + sPos, sDesc);
        }

        public void WelriToReportPlayStart(string vid)
        {
            try
            {
                // Empty ids and the id "0" are not reported.
                if (string.IsNullOrEmpty(vid) || vid == "0")
                    return;
                List<Tuple<string, string>> vEventParams = new List<Tuple<string, string>>();
                vEventParams?.Add(new Tuple<string, string>("vid", vid));
                WelriTo.ReportEventWithPropParam("play_start/video", "开始播放视频", vEventParams, "视频详情页", "播放器");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void WelriToReportPlayEnd(string vid, string duration)
        {
            try
            {
                // Uses the same id filter as the start event; duration is passed through as given,
                // unchecked.
                if (string.IsNullOrEmpty(vid) || vid == "0")
                    return;
                List<Tuple<string, string>> vEventParams = new List<Tuple<string, string>>();
                vEventParams?.Add(new Tuple<string, string>("vid", vid));
                vEventParams?.Add(new Tuple<string, string>("duration", duration));
                WelriTo.ReportEventWithPropParam("play_end/video", "结束播放视频", vEventParams, "视频详情页", "播放器");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion
    }
}
