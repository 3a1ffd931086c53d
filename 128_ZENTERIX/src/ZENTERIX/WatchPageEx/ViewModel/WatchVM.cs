/*
 * Answers an applet's layout, playback and line queries over the message bus, and holds the player
 * settings that the UI binds to. Applet requests arrive as JCE byte lists and are decoded with
 * WupHelper. The layout handlers then measure the video area or bottom bar on the UI thread, in
 * device-independent units, and post a NativeLayoutNotice back with MBCM_PC2APP. Registration
 * flags record which layout keys the applet asked for, and the bottom-bar rectangle is cached in
 * appletBottomBarInfo so SendVideoBottomBarInfo can rebuild the notice from it and
 * bShowToolControlBar. Volume, speed and toast helpers use timers and flags to debounce or expire
 * UI state. The AI caption part filters stream PTS replies and caption pushes into a capped list
 * guarded by lockAIObj.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Interop;
using System.Windows.Threading;
using Wup;
using Wup.Jce;
using Zenterix.PlayerModel.Model;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using ZENTERIX;
using System.Timers;
using VelreNex.WelriVo;
using BelvaTra.UI.Wnd;

using Zenterix.WatchPageEx.ToolWnd;
using System.Threading.Tasks;
using QuaneRex;
using BelvaTra.Net;
using System.Windows;

namespace Zenterix.WatchPageEx.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        #region 窗口大小信息
        /* 相对于去屏幕的坐标 */
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        private struct RECT
        {
            /// <summary>
            /// Fields follow the Win32 RECT order and the struct is sequential, so GetWindowRect
            /// can fill it directly. The values are physical screen pixels, not WPF
            /// device-independent units.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        // 获取矩形的大小
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);
        
        /// <summary>
        /// Returns the screen rectangle of the window handle that hosts VideoContainer. The result
        /// is all zeros when there is no video window, when the visual has no HwndSource, or when
        /// the lookup throws.
        /// </summary>
        private RECT GetWndRectInfoByWin32()
        {
            // Zeroing first means every failed path returns an empty rect. With dpi above 1,
            // callers then compute widths of 0, because any positive container size times dpi
            // exceeds a window width of 0.
            RECT rect = new RECT();
            rect.Left = 0;
            rect.Top = 0;
            rect.Right = 0;
            rect.Bottom = 0;

            try
            {
                if (null != m_videoWnd)
                {
                    HwndSource hwnd = PresentationSource.FromVisual(m_videoWnd.VideoContainer) as HwndSource;
                    if (null != hwnd)
                        GetWindowRect(hwnd.Handle, out rect);
                }
            }
            catch (System.Exception e)
            {
            }
            return rect;
        }
        
        /// <summary>
        /// Computes where the video picture sits inside VideoContainer when it is letterboxed to
        /// iVideoAreaWidth:iVideoAreaHeight, and posts it under kAppletVideoAreaKey. The work is
        /// queued on the UI thread because it reads ActualWidth, ActualHeight and the visual's DPI.
        /// </summary>
        private void HandleAppletVideoAreaInfo()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (null == m_videoWnd)
                        return;
                    System.Windows.Controls.Grid videoContainer = m_videoWnd.VideoContainer;
                    var native = new VelreNex.Applet.NativeLayoutNotice();
                    native.vNativeLayouList = new List<VelreNex.Applet.NativeLayout>();
                    native.key = kAppletVideoAreaKey;
                    var info = new VelreNex.Applet.NativeLayout();
                    double left = 0;
                    double top = 0;
                    double height = 0;
                    double width = 0;
                    // If either video dimension is 0, no size is computed. The notice then carries
                    // left, top, width and height of 0, and info.dpi is left at its default.
                    if (iVideoAreaWidth != 0 && iVideoAreaHeight != 0)
                    {
                        double dpi = videoContainer.GetDpiFromVisual();
                        info.dpi = dpi;
                        // The 1.0 factor makes the ratio a floating-point division. For example,
                        // 1920x1080 gives about 1.778, and 1080x1920 gives 0.5625.
                        double scale_video = iVideoAreaWidth * 1.0 / iVideoAreaHeight;
                        double scale_grid = videoContainer.ActualWidth / videoContainer.ActualHeight;

                        // On a scaled display the window's pixel size, divided by dpi, caps the
                        // container size. For example, a container 1000 wide at dpi 1.5 spans 1500
                        // pixels, so a 1400-pixel window limits width to 1400/1.5, which is about
                        // 933.333.
                        if (dpi > 1)
                        {
                            RECT rc = GetWndRectInfoByWin32();
                            // The video is wider than the container, so it fills the width and is
                            // centered vertically, with bars above and below.
                            if (scale_video > scale_grid)
                            {
                                double winwidth = rc.Right - rc.Left;
                                if (videoContainer.ActualWidth * dpi - winwidth > 0)
                                {
                                    width = winwidth / dpi;
                                }
                                else
                                {
                                    width = videoContainer.ActualWidth;
                                }
                                // Height comes from the unclamped container width plus 2 pixels of
                                // overdraw and is then clamped to the container height. For a
                                // 1920x1080 video in an 800x600 container: 800*1080/1920+2 = 452,
                                // and top = (600-452)/2 = 74.
                                height = videoContainer.ActualWidth * iVideoAreaHeight / iVideoAreaWidth + 2;
                                if (height > videoContainer.ActualHeight)
                                {
                                    height = videoContainer.ActualHeight;
                                }
                                top = (videoContainer.ActualHeight - height) / 2;
                                left = 0;
                            }
                            else if (scale_video < scale_grid)
                            {
                                // The video is narrower than the container, so it fills the height
                                // and is centered horizontally. For a 1080x1920 video in a
                                // 1000x500 container: width = 500*1080/1920+2 = 283.25, and left =
                                // (1000-283.25)/2 = 358.375.
                                width = videoContainer.ActualHeight * iVideoAreaWidth / iVideoAreaHeight + 2;
                                if (width > videoContainer.ActualWidth)
                                {
                                    width = videoContainer.ActualWidth;
                                }

                                // Only the height is capped by the window here; the width was
                                // already clamped to the container.
                                double winheight = rc.Bottom - rc.Top;
                                if (videoContainer.ActualHeight * dpi - winheight > 0)
                                {
                                    height = winheight / dpi;
                                }
                                else
                                {
                                    height = videoContainer.ActualHeight;
                                }
                                top = 0;
                                left = (videoContainer.ActualWidth - width) / 2;
                            }
                            else
                            {
                                // Equal ratios fill the whole container. Each dimension is then
                                // capped separately by the window size converted to
                                // device-independent units.
                                top = 0;
                                left = 0;
                                width = videoContainer.ActualWidth;
                                height = videoContainer.ActualHeight;
                                var winwidth = rc.Right - rc.Left;
                                var winheight = rc.Bottom - rc.Top;
                                if (videoContainer.ActualWidth * dpi - winwidth > 0)
                                {
                                    width = winwidth / dpi;

                                }
                                if (videoContainer.ActualHeight * dpi - winheight > 0)
                                {
                                    height = winheight / dpi;
                                }
                            }

                        }
                        else
                        {
                            //以高度为基准计算
                            if (scale_video > scale_grid)
                            {
                                // Without scaling, the container's own size is used directly and
                                // the window rectangle is never queried.
                                width = videoContainer.ActualWidth;
                                height = videoContainer.ActualWidth * iVideoAreaHeight / iVideoAreaWidth + 2;
                                if (height > videoContainer.ActualHeight)
                                {
                                    height = videoContainer.ActualHeight;
                                }
                                top = (videoContainer.ActualHeight - height) / 2;
                                left = 0;
                            }
                            else if (scale_video < scale_grid)
                            {
                                width = videoContainer.ActualHeight * iVideoAreaWidth / iVideoAreaHeight + 2;
                                if (width > videoContainer.ActualWidth)
                                {
                                    width = videoContainer.ActualWidth;
                                }
                                height = videoContainer.ActualHeight;
                                top = 0;
                                left = (videoContainer.ActualWidth - width) / 2;
                                // An exact 9:16 ratio, such as 1080x1920, moves the picture 2
                                // units further left, floored at 0. Other portrait ratios keep the
                                // centered left.
                                if (scale_video == 0.5625)
                                {
                                    left = left - 2;
                                    if (left < 0)
                                    {
                                        left = 0;
                                    }
                                }
                            }
                            else
                            {
                                top = 0;
                                left = 0;
                                width = videoContainer.ActualWidth;
                                height = videoContainer.ActualHeight;
                            }
                        }
                    }

                    // Values are rounded to three decimals before sending. For example, 933.3333
                    // becomes 933.333, while 358.375 is kept as is.
                    info.left = Math.Round(left, 3);
                    info.top = Math.Round(top, 3);
                    info.width = Math.Round(width, 3);
                    info.height = Math.Round(height, 3);
                    // The props field carries an empty JSON object in URL-encoded form.
                    info.props = HttpUtility.UrlEncode("{}");
                    native.vNativeLayouList.Add(info);
                    MsgService.PostMsg(native, MsgBusCrossMode.MBCM_PC2APP);

                    // The unrounded values are logged, next to the source video size and the
                    // container size, so the letterbox math can be checked afterwards.
                    PlayerUnityHelper.InfoLog(string.Format(
                        "MsgData: left:{0} top:{1} RealWidth:{2} RealHeight:{3} ," +
                        "VideoAreaSize: width:{4} height:{5} ," +
                        "entrySize: width:{6} height:{7}",
                        left, top, width, height, iVideoAreaWidth, iVideoAreaHeight,
                        videoContainer.ActualWidth, videoContainer.ActualHeight));
                }
                catch (Exception)
                {
                }
            });
        }
        /// <summary>
        /// 处理小程序获取原生界面信息
        /// </summary>
        private void OnGetNativeLayoutMsgAction(List<byte> jce)
        {
            // Decodes the applet's layout query and answers only the video-area and bottom-bar
            // keys. Any other key is ignored without a reply.
            VelreNex.Applet.GetNativeLayout native = WupHelper.ByteToResp<VelreNex.Applet.GetNativeLayout>(jce.ToArray());
            if (native.key == kAppletVideoAreaKey)
            {
                HandleAppletVideoAreaInfo();
            }
            else if (native.key == kAppletVideoBottomBarKey)
            {
                HandleAppletVideoBottomBarInfo();
            }
        }

        /// <summary>
        /// 小程序请求获取原生界面接口-推流信息
        /// </summary>
        private void OnRegistNativeLayoutMsgAction(List<byte> jce)
        {
            // Registration sets the key's flag and also sends the current layout at once, so the
            // applet does not have to wait for the next resize.
            VelreNex.Applet.RegistNativeLayout native = WupHelper.ByteToResp<VelreNex.Applet.RegistNativeLayout>(jce.ToArray());
            if (native.key == kAppletVideoAreaKey)
            {
                bRegisterAppletVideoArea = true;
                HandleAppletVideoAreaInfo();
            }
            else if (native.key == kAppletVideoBottomBarKey)
            {
                HandleAppletVideoBottomBarInfo();
                bRegisterAppletVideoBottomBar = true;
            }
            PlayerUnityHelper.InfoLog(" recv regist native layout msgm key:" + native.key);
        }

        private void OnUnRegistNativeLayoutMsgAction(List<byte> jce)
        {
            // Clears only the registration flag for the key. No notice is sent, and the cached
            // bottom-bar layout stays in place until ResetAppletVideoBottomBarInfo runs.
            VelreNex.Applet.UnRegistNativeLayout native = WupHelper.ByteToResp<VelreNex.Applet.UnRegistNativeLayout>(jce.ToArray());
            if (native.key == kAppletVideoAreaKey)
            {
                bRegisterAppletVideoArea = false;
            }
            else if (native.key == kAppletVideoBottomBarKey)
            {
                bRegisterAppletVideoBottomBar = false;
            }
            PlayerUnityHelper.InfoLog(" recv un regist native layout msgm key:" + native.key);
        }

        /// <summary>
        /// 重置小程序底部控制栏信息
        /// </summary>
        private void ResetAppletVideoBottomBarInfo()
        {
            // After this reset, SendVideoBottomBarInfo has no cache to read until
            // HandleAppletVideoBottomBarInfo fills it again. Until then its catch block logs the
            // failure.
            bRegisterAppletVideoBottomBar = false;
            appletBottomBarInfo = null;
        }
        /// <summary>
        /// Measures the bottom control bar: it always starts at left 0 and spans the full width,
        /// with its top placed kBottomBarHeight above the bottom edge. Height is not set here;
        /// SendVideoBottomBarInfo chooses it from the bar's visibility.
        /// </summary>
        private void HandleAppletVideoBottomBarInfo()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (null == m_videoWnd)
                        return;

                    System.Windows.Controls.Grid videoContainer = m_videoWnd.VideoContainer;
                    double dpi = videoContainer.GetDpiFromVisual();
                    var info = new VelreNex.Applet.NativeLayout();
                    info.dpi = dpi;
                    info.left = 0;
                    info.props = System.Web.HttpUtility.UrlEncode("{}");

                    if (dpi > 1)
                    {
                        // On a scaled display the whole window size is used, converted to
                        // device-independent units. For example, a 1500x900 window at dpi 1.5
                        // gives width 1000 and top 600 minus kBottomBarHeight.
                        RECT rc = GetWndRectInfoByWin32();
                        var winwidth = rc.Right - rc.Left;
                        var winheight = rc.Bottom - rc.Top;
                        var width = winwidth / dpi;
                        var height = winheight / dpi;
                        info.width = width;
                        info.top = height - kBottomBarHeight;
                    }
                    else
                    {
                        info.width = videoContainer.ActualWidth;
                        info.top = videoContainer.ActualHeight - kBottomBarHeight;
                    }
                    info.top = System.Math.Round(info.top, 3);
                    info.width = System.Math.Round(info.width, 3);

                    // The rectangle is cached before sending so that later visibility changes can
                    // resend it without measuring again.
                    appletBottomBarInfo = info;
                    SendVideoBottomBarInfo();
                }
                catch (Exception ex)
                {
                    PlayerUnityHelper.ErrorLog("HandleAppletVideoBottomBarInfo error:" + ex.Message);
                }
            });
        }

        /// <summary>
        /// Builds a fresh NativeLayout from the cached one. Hiding the bar therefore never changes
        /// the cached top, and showing it again restores the original position.
        /// </summary>
        private void SendVideoBottomBarInfo()
        {
            try
            {

                var info = new VelreNex.Applet.NativeLayout();
                info.dpi = appletBottomBarInfo.dpi;
                info.left = appletBottomBarInfo.left;
                info.width = appletBottomBarInfo.width;
                // When the toolbar is shown, the cached top is used with the full bar height. When
                // hidden, the bar is pushed down by its own height and given 0 height. For
                // example, a top of 560 with a bar height of 40 becomes 600.
                if (bShowToolControlBar)
                {
                    info.top = appletBottomBarInfo.top;
                    info.height = kBottomBarHeight;
                }
                else
                {
                    //移动到界面外
                    info.top = appletBottomBarInfo.top + kBottomBarHeight;
                    info.height = 0;
                }

                var native = new VelreNex.Applet.NativeLayoutNotice();
                native.vNativeLayouList = new List<VelreNex.Applet.NativeLayout>();
                native.key = kAppletVideoBottomBarKey;
                native.vNativeLayouList.Add(info);
                MsgService.PostMsg(native, MsgBusCrossMode.MBCM_PC2APP);
            }
            catch (Exception e)
            {
                PlayerUnityHelper.ErrorLog("SendVideoBottomBarInfo error:" + e.Message);
            }
        }
        #endregion //窗口大小信息
        #region 视频播放状态
        /// <summary>
        /// The setter posts a state notice only when the value actually changes, so assigning the
        /// same state twice sends nothing.
        /// </summary>
        public VideoPlayState eVideoPlayState
        {
            get { return _eVideoPlayState; }
            set
            {
                if (_eVideoPlayState != value)
                {
                    _eVideoPlayState = value;
                    SendVideoPlayStateMsg();
                }
            }
        }
        private void SendVideoPlayStateMsg()
        {
            try
            {
                var sendInfo = new VelreNex.Applet.MediaStateChangeNotice();
                // The enum is sent as its integer value, so the applet side depends on
                // VideoPlayState's numeric order.
                sendInfo.mediaState = (int)eVideoPlayState;

                MsgService.PostMsg(sendInfo, MsgBusCrossMode.MBCM_PC2APP);
                PlayerUnityHelper.InfoLog(String.Format(" send video play state:{0}", sendInfo.mediaState));
            }
            catch (Exception e)
            {
            }
        }
        #endregion// 视频播放状态
        #region 请求选中线路信息
        /// <summary>
        /// 获取客户端当前选中线路信息
        /// </summary>
        private void OnGetCurLineInfoReqMsgAction(List<byte> jce)
        {
            // The reply echoes iReqId so the applet can match it to its request. iLine is filled
            // from PlayNowStreamItem's LineIndex only when PlayNowLineItem is set; otherwise it
            // keeps the response's default value.
            VelreNex.WelriVo.GetCurLineInfoReq req = WupHelper.ByteToResp<VelreNex.WelriVo.GetCurLineInfoReq>(jce.ToArray());
            VelreNex.WelriVo.GetCurLineInfoRsp rsp = new VelreNex.WelriVo.GetCurLineInfoRsp();
            if (null != PlayNowLineItem)
                rsp.iLine = PlayNowStreamItem.LineIndex;
            rsp.iReqId = req.iReqId;
            MsgService.PostMsg(rsp, MsgBusCrossMode.MBCM_PC2APP);
        }

        /// <summary>
        ///切换线路
        /// </summary>
        private void OnSwitchLineMsgAction(List<byte> jce)
        {
            // Finds the requested line and picks the stream whose LiveRate equals the current one,
            // or else that line's last stream. With rates 500, 1000 and 2000, a current rate of
            // 1000 picks the second stream, while a current rate of 4000 picks the last.
            VelreNex.WelriVo.SwitchLine req = WupHelper.ByteToResp<VelreNex.WelriVo.SwitchLine>(jce.ToArray());

            foreach (LineItem item in vLineItems)
            {
                if(item.LineIndex == req.iLine)
                {
                    for(int index=0;index<item.vStreamItems.Count;index++)
                    {
                        if(item.vStreamItems[index].LiveRate == PlayNowStreamItem.LiveRate || index == item.vStreamItems.Count-1)
                        {
                            // The behavior flag is set before PlayStreamItem so the switch is
                            // recorded as a line or rate change.
                            iUserBehavior = 1; //线路、码率变化
                            PlayStreamItem(item.vStreamItems[index], "", 0, "");
                            break;
                        }
                    }
                }
            }
        }
        #endregion// 请求选中线路信息

        #region 同步sei 信息
        /// <summary>
        /// Forwards SEI content to the applet only for channel type 1, keeping the port so the
        /// applet can tell sources apart. Any failure is swallowed.
        /// </summary>
        private void OnCommonDataNotice(CommonDataPubInfo info)
        {
            try
            {
                if (info.iChannelType != 1) return;
                MsgService.PostMsg(new VelreNex.Applet.SeiChangeContent()
                {
                    port = info.iPort,
                    content = info.sContent,
                }, MsgBusCrossMode.MBCM_PC2APP);

            }
            catch { }
        }
        #endregion// 同步sei 信息

        #region 注册sei 的消息

        //监控sei管理者
        internal SEIListerManager exeMgr = new SEIListerManager();

        /// <summary>
        /// 注册监听sei的消息
        /// </summary>
        private void OnRegistSeiContentAction(List<byte> jce)
        {
            // A payload that decodes to null is ignored; otherwise the port is added to the ports
            // the manager listens on.
            VelreNex.Applet.RegistSeiContent req = WupHelper.ByteToResp<VelreNex.Applet.RegistSeiContent>(jce.ToArray());
            if (req == null) return;

            exeMgr?.ListenSeiPort(req.port, true);
        }

        /// <summary>
        /// 取消监听sei的消息
        /// </summary>
        private void OnUnRegistSeiContentAction(List<byte> jce)
        {
            // This is the mirror of registration: the same port is passed with false to stop
            // listening.
            VelreNex.Applet.UnRegistSeiContent req = WupHelper.ByteToResp<VelreNex.Applet.UnRegistSeiContent>(jce.ToArray());
            if (req == null) return;
            exeMgr?.ListenSeiPort(req.port, false);
        }

        #endregion//注册sei

        #region 播放器环境标志

        public bool bPlayerSupportH265 { get; set; }

        #endregion// 播放器环境标志

        #region 播放器视屏区域播放/暂停状态

        /// <summary>
        /// 视频播放状态
        /// </summary>
        public bool bVideoPlay
        {
            get
            {
                return _bVideoPlay;
            }
            set
            {
                Set("bVideoPlay", ref _bVideoPlay, value);
            }
        }

        #endregion// 播放器视屏区域播放/暂停状态

        #region 直播回放视频加载失败/有无直播信号
        public bool bHasLivingStream
        {
            get
            {
                return _bHasLivingStream;
            }
            set
            {
                Set("bHasLivingStream", ref _bHasLivingStream, value);
            }
        }

        #endregion// 直播回放视频加载失败/有无直播信号

        #region 播放器区域让betwen显示线路按钮

        public bool bShowLineStream
        {
            get { return _bShowLineStream; }
            set
            {
                Set("bShowLineStream", ref _bShowLineStream, value);
            }
        }

        #endregion// 播放器区域让betwen显示线路按钮

        #region 详细设置
        /// <summary>
        /// 打开详细设置按钮是否显示
        /// </summary>
        public bool bEnterMoreSetting
        {
            get { return (bool)_bEnterMoreSetting; }
            set { Set("bEnterMoreSetting", ref _bEnterMoreSetting, value); }
        }


        #endregion// 详细设置

        /// <summary>
        /// 是否强制使用硬解,仅仅针对播放器原因的
        /// </summary>
        public bool bSetToHardCode
        {
            get { return _bSetToHardCode; }
            set { Set("bSetToHardCode", ref _bSetToHardCode, value); }
        }




        /// <summary>
        /// 当前音量大小
        /// </summary>
        public int iVolume
        {
            get
            {
                return _iVolume;
            }
            set
            {
                Set("iVolume", ref _iVolume, value);
            }
        }

        /// <summary>
        /// 静音时的音量大小
        /// </summary>
        public int iMuteVolume
        {
            get { return (int)_iMuteVolume; }
            set { Set("iMuteVolume", ref _iMuteVolume, value); }
        }

        /// <summary>
        /// 当前视频解码模式
        /// </summary>
        public V_Decode_Type iVideoDecoderMode
        {
            get
            {
                return _iVideoDecoderMode;
            }
            set
            {
                // The mirror assignment runs on every set, even when Set found the value
                // unchanged, and passes the mode as an int.
                Set("iVideoDecoderMode", ref _iVideoDecoderMode, value);
                // 168's barrage layer forwards the room's barrage by the same mode.
                Zenterix.PlayerModel.ViewModel.VideoVM.Instance().iVideoDecoderMode = (int)value;
            }
        }
        /// <summary>
        /// 当前视频渲染模式
        /// </summary>
        public V_Render_Type iVideoRenderMode
        {
            get
            {
                return _iVideoRenderMode;
            }
            set
            {
                Set("iVideoRenderMode", ref _iVideoRenderMode, value);
            }
        }

        #region 使用优化解码模式
        public bool bSpeedDecodingMode
        {
            get { return _bSpeedDecodingMode; }
            set { Set("bSpeedDecodingMode", ref _bSpeedDecodingMode, value); }
        }
        #endregion //  使用优化解码模式

        #region 显示视频质量信息悬浮窗
        /// <summary>
        /// 显示视频质量信息悬浮窗
        /// </summary>
        public bool bShowVideoQuality
        {
            get { return _bShowVideoQuality; }
            set { Set("bShowVideoQuality", ref (_bShowVideoQuality), value); }
        }
        #endregion// 显示视频质量悬浮窗

        #region 打开画质增强
        /// <summary>
        /// 打开画质增强
        /// </summary>
        public bool bOpenImageEnhance
        {
            get { return _bOpenImageEnhance; }
            set { Set("bOpenImageEnhance", ref (_bOpenImageEnhance), value); }
        }
        #endregion//打开画质增强

        #region 显示画质增强选项
        public bool bImageEnhanceVisible
        {
            get { return _bImageEnhanceVisible; }
            set { Set("bImageEnhanceVisible", ref (_bImageEnhanceVisible), value); }
        }
        #endregion//显示画质增强选项

        /// <summary>
        ///停止/开启 原画视频渲染模式
        /// </summary>
        public void ChangeVideoRender(V_Render_Type iRenderType)
        {
            try
            {
                // Only render types 0 to 2 are accepted. An unchanged type returns early, so the
                // manager is notified only on a real change and only after the property is
                // updated.
                if ((int)iRenderType < 0 || (int)iRenderType > 2)
                    return;

                if (iVideoRenderMode == iRenderType)
                    return;

                iVideoRenderMode = iRenderType;
                exeMgr?.NoticeChangeRenderModeCfg();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// 切换视频解码模式并刷新视频
        /// </summary>
        ///bForceRefresh 是否强制刷新视频
        public void ChangeVideoDecoder(V_Decode_Type iDecoderType, bool bForceRefresh, int iSituation)
        {
            try
            {
                // Accepts decoder types 0 to 2 and does nothing when the type is unchanged. The
                // barrage is cleared before the mode changes whenever the old mode is VLC or
                // client barrage is on. The stream is refreshed only while watching and when
                // forced, and iSituation is passed through.
                if ((int)iDecoderType < 0 || (int)iDecoderType > 2)
                    return;

                if (iVideoDecoderMode == iDecoderType)
                    return;

                //切换视频解码模式对播放器而言需要清空弹幕
                if (iVideoDecoderMode == V_Decode_Type.VLC || bClientBarrageSwitch)
                {
                    Zenterix.WatchPageEx.ToolWnd.Module.Barrage.ViewModel.BarrageViewModel.Instance.CleanBarrage();
                }
                iVideoDecoderMode = iDecoderType;
                if (bWatch && bForceRefresh)
                {
                    DoRefreshStream(iSituation);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #region 音量相关
        private bool _bVolumeRun = false;

        /// <summary>
        /// 音量按钮鼠标浮动
        /// </summary>
        public bool bVolBtnHover { get; set; } = false;
        /// <summary>
        /// 音量弹窗鼠标浮动
        /// </summary>
        public bool bVolPopupHover { get; set; } = false;
        /// <summary>
        /// Acts as a debounce: while one change waits its 200 ms, further calls are dropped rather
        /// than added up. The result is clamped to 0 to 100; for example, 95 with +10 gives 100,
        /// and 3 with -5 gives 0. An offset of 0 leaves the volume unchanged but still notifies the
        /// manager.
        /// </summary>
        public async void ChangeVolume(int volumeOffset)
        {
            if (_bVolumeRun)
            {
                return;
            }
            _bVolumeRun = true;

            await Task.Delay(200);

            if (volumeOffset > 0)
            {
                iVolume = System.Math.Min(iVolume + volumeOffset, 100);
            }
            else
            {
                iVolume = System.Math.Max(iVolume + volumeOffset, 0);
            }
            exeMgr?.NoticeVolume(iVolume);

            _bVolumeRun = false;
        }

        System.Timers.Timer _hideVolumeToastTimer = null;
        /// <summary>
        /// 显示音量提示
        /// </summary>
        public void ShowVolumeToast()
        {
            // The timer is created once. Its Elapsed handler runs on a pool thread, so it stops
            // the timer itself and marshals the hide call to the UI thread.
            if (_hideVolumeToastTimer == null)
            {
                _hideVolumeToastTimer = new System.Timers.Timer();
                _hideVolumeToastTimer.Interval = 1000;
                _hideVolumeToastTimer.Elapsed += (sender, e) =>
                {
                    _hideVolumeToastTimer?.Stop();
                    Helper.InvokeOnUIAsync(() =>
                    {
                        ActShowVolumeToastPopup?.Invoke(false);
                    });
                };
            }
            Helper.InvokeOnUIAsync(() =>
            {
                ActShowVolumeToastPopup?.Invoke(true);
            });

            // Restarting on each call resets the one-second countdown, so the popup hides one
            // second after the last volume change.
            if (_hideVolumeToastTimer.Enabled)
            {
                _hideVolumeToastTimer.Stop();
            }

            _hideVolumeToastTimer.Start();
        }
        #endregion//音量相关

        #region 播放速度控制
        /// <summary>
        /// 当前是否处于倍速播放
        /// </summary>
        public bool bShowSpeedInfo
        {
            get { return _bShowSpeedInfo; }
            set { Set("bShowSpeedInfo", ref _bShowSpeedInfo, value); }
        }
        /// <summary>
        /// 播放速率菜单集合
        /// </summary>
        public ObservableCollection<PlaySpeedItem> vSpeedItems
        {
            get
            {
                return _vSpeedItems;
            }
            set
            {
                Set("vSpeedItems", ref _vSpeedItems, value);
            }
        }

        public PlaySpeedItem PlayNowSpeedItem
        {
            get { return _PlayNowSpeedItem; }
            set { Set("PlayNowSpeedItem", ref _PlayNowSpeedItem, value); }
        }
        /// <summary>
        /// Replaces the speed list with five entries whose iSpeedValue is the rate in percent, from
        /// 50 to 200. 1.0X starts out checked and current.
        /// </summary>
        private void InitSpeedItemsData()
        {
            vSpeedItems = new ObservableCollection<PlaySpeedItem>();
            PlaySpeedItem item_0_5 = new PlaySpeedItem { SpeedName = "0.5X", iSpeedValue = 50, bItemChecked = false };
            PlaySpeedItem item_1_0 = new PlaySpeedItem { SpeedName = "1.0X", iSpeedValue = 100, bItemChecked = true };
            PlaySpeedItem item_1_25 = new PlaySpeedItem { SpeedName = "1.25X", iSpeedValue = 125, bItemChecked = false };
            PlaySpeedItem item_1_5 = new PlaySpeedItem { SpeedName = "1.5X", iSpeedValue = 150, bItemChecked = false };
            PlaySpeedItem item_2_0 = new PlaySpeedItem { SpeedName = "2.0X", iSpeedValue = 200, bItemChecked = false };

            vSpeedItems.Add(item_0_5);
            vSpeedItems.Add(item_1_0);
            vSpeedItems.Add(item_1_25);
            vSpeedItems.Add(item_1_5);
            vSpeedItems.Add(item_2_0);

            PlayNowSpeedItem = item_1_0;
        }
        /// <summary>
        /// 设置当前的播放速率
        /// </summary>
        public void SetPlayNowSpeedItem(PlaySpeedItem item)
        {
            // Items are matched by SpeedName, so the same-named entry in the list gets the check
            // mark. PlayNowSpeedItem is set to the object passed in, and its percent value, such
            // as 125 for 1.25X, goes to the manager.
            if (item == null)
                return;

            try
            {
                foreach (var itemTemp in vSpeedItems)
                {
                    if (itemTemp.SpeedName == item.SpeedName)
                    {
                        itemTemp.bItemChecked = true;
                    }
                    else
                    {
                        itemTemp.bItemChecked = false;
                    }
                }

                PlayNowSpeedItem = item;
                exeMgr?.NoticeVodSpeed(PlayNowSpeedItem.iSpeedValue);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #endregion //播放速度控制

        #region 播放toast提示
        private bool _toastShow = false;
        /// <summary>
        /// Setting true starts or restarts the 3-second timer and makes sure the toast control is
        /// in the tool window. Setting false stops the timer, which also ends its auto-repeat.
        /// </summary>
        public bool ToastShow
        {
            get
            {
                return _toastShow;
            }
            private set
            {
                Set("ToastShow", ref _toastShow, value);
                if (value)
                {
                    StartToastTimer();

                    LoadSwitchingToastToolWndLayout();
                }
                else
                {
                    _toastTimer?.Stop();
                }
            }
        }

        private string _toastText = "";
        public string ToastText
        {
            get
            {
                return _toastText;
            }
            private set
            {
                Set("ToastText", ref _toastText, value);
                // Text drives visibility. The chain ShowToast, ToastText, ToastShow,
                // StartToastTimer shows the toast, and the timer later clears the text, which sets
                // ToastShow false and hides it.
                ToastShow = !String.IsNullOrEmpty(value);
            }
        }

        private void StartToastTimer()
        {
            if (_toastTimer == null)
            {
                // Elapsed runs on a pool thread and clears ToastText there. Clearing it triggers
                // ToastShow false, which stops the otherwise repeating timer.
                _toastTimer = new Timer(3000);
                _toastTimer.Elapsed += delegate (object s, ElapsedEventArgs args)
                {
                    ToastText = "";
                };
            }

            if (_toastTimer.Enabled)
                _toastTimer.Stop();

            _toastTimer.Start();
        }
        /// <summary>
        /// 显示切线成功的Toast提示
        /// </summary>
        public void ShowToast(String text)
        {
            ToastText = text;
        }

        /// <summary>
        /// Intended for when the tool window control becomes available: it retries adding the toast
        /// control if a toast is already pending.
        /// </summary>
        private void HandleToolWndUserControlCreatedForSwitchingToast()
        {
            if (ToastShow)
            {
                LoadSwitchingToastToolWndLayout();
            }
        }
        private bool _loadedSwitchingToast = false;
        private SwitchingLineToast _switchingToast = null;
        /// <summary>
        /// Adds one SwitchingLineToast to the tool window's Barrage panel on the UI thread. If
        /// toolUserControl does not exist yet, the method returns without setting
        /// _loadedSwitchingToast, so a later call can still add the control.
        /// </summary>
        private async void LoadSwitchingToastToolWndLayout()
        {
            if (!_loadedSwitchingToast && ToastShow)
            {
                await BelvaTra.UI.Helper.InvokeOnUIAsync2(() =>
                {
                    try
                    {
                        if (_switchingToast != null)
                        {
                            return;
                        }
                        var VM = WatchVM.Instance;
                        if (VM.toolUserControl == null)
                        {
                            return;
                        }
                        _loadedSwitchingToast = true;

                        _switchingToast = new SwitchingLineToast();
                        VM.toolUserControl.Barrage.Children.Add(_switchingToast);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("LoadSwitchingToastToolWndLayout error: " + e.Message);
                    }
                });
            }
        }

        #endregion

        /// <summary>
        /// 重置播放器能力相关变量
        /// </summary>
        private void ResetPlayerAbility()
        {
            // Clears the capability flags so a new player starts without caption, SEI DTS or speed
            // support until it reports them again.
            try
            {
                bPlayerSupportAiCaption = false;
                bPlayerSupportGetSeiDts = false;
                bShowSpeedInfo = false;
            }
            catch (Exception e)
            {
                PlayerUnityHelper.ErrorLog("ResetPlayerAbility error:" + e.Message);
            }
        }

        #region FM AI字幕、视音频对齐SSC
        //AI字幕信息结构体
        public class AICaptionInfo
        {
            /// <summary>
            /// lInternal is recomputed as end minus start rather than copied. bAddEndTs is not
            /// copied, so the copy keeps its default of false.
            /// </summary>
            public AICaptionInfo Copy()
            {
                var instance = new AICaptionInfo();
                instance.sCaption = this.sCaption;
                instance.lStartTs = this.lStartTs;
                instance.lEndTs = this.lEndTs;
                instance.lInternal = this.lEndTs - this.lStartTs;
                instance.lId = this.lId;
                instance.eTsType = this.eTsType;
                instance.eStatus = this.eStatus;
                instance.bAddedTs = this.bAddedTs;

                return instance;
            }
            public String sCaption = "";  //字幕
            public AICaptionState eStatus = AICaptionState.default_status;  //当前字幕状态
            public long bAddedTs = 0;  //已经在队列中
            public long lEndTs = 0;  //结束PTS
            public long lStartTs = 0;  //开始PTS
            public long lInternal = 0;  //耗时
            public long lId = 0;  //PTS ID
            public AICaptionTsType eTsType = AICaptionTsType.tsPTS;  //PTS类型
            public bool bAddEndTs = false;
        }
        //PTS 类型
        public enum AICaptionTsType
        {
            tsPTS,//正常的pts
            tsSeiPts//sei pts
        }
        /// <summary>
        /// Records the latest playback timestamps used to line up captions and barrage. Replies are
        /// ignored unless the caption path or the barrage path is active, and unless they belong to
        /// the current pid.
        /// </summary>
        public void DoOnRecvStreamPTSRsp(StreamPTSRsp rsp)
        {
            try
            {
                // Returns only when both paths are off. The caption path is off when any of its
                // three flags is false. The barrage path is off when any of its three flags is
                // false, or when compatibility is off and effects are filtered or no effect is
                // present.
                if ((!bPlayerSupportAiCaption || !bShowAiCaption || !bOpenAiCaption) &&
                 (!bUserBarrageMake || !bShowBarrage || !bHaveBarrageMake || (!bOpenBarrageCompatible && (bFilterBarrageEffect || !Zenterix.WatchPageEx.ToolWnd.Module.Barrage.ViewModel.BarrageViewModel.Instance.HasBarrageEffect()))))
                {
                    return;
                }

                if (lCurPid != rsp.lPid)
                {
                    return;
                }

                lock (lockAIObj)
                {
                    // In team-audio mode, replies for the caption stream update the caption
                    // timestamps and replies with an empty stream name update the main-stream
                    // timestamps. In other modes, only empty-name replies are used, and they set
                    // both pairs.
                    if (eMatchAudioType == MatchAudioMode.kTeamAudio)
                    {
                        if (rsp.sStreamName == sCaptionStreamName)
                        {
                            lCurAIPTS = rsp.lPTS;
                            lCurSeiPTS = rsp.lSeiPTS;
                        }
                        else if (String.IsNullOrEmpty(rsp.sStreamName))
                        {
                            lCurMainSteamPTS = rsp.lPTS;
                            lCurMainSteamSeiPTS = rsp.lSeiPTS;
                        }
                    }
                    else if (String.IsNullOrEmpty(rsp.sStreamName))
                    {
                        lCurAIPTS = rsp.lPTS;
                        lCurSeiPTS = rsp.lSeiPTS;
                        lCurMainSteamPTS = rsp.lPTS;
                        lCurMainSteamSeiPTS = rsp.lSeiPTS;
                    }
                }
            }
            catch (Exception e)
            {
                PlayerUnityHelper.ErrorLog("DoOnRecvStreamPTSRsp error:" + e.Message);
            }
        }

        /// <summary>
        /// 接收到AI字幕消息推送
        /// </summary>
        private void DoOnAICaptionNotice(List<byte> bytes)
        {
            // Handles a pushed caption only while captions are supported, opened and shown, and
            // only for the current caption stream name. eTsType 0 reads the PTS interval and 1
            // reads the SEI DTS interval. Any other type leaves an end of 0, and the caption is
            // dropped.
            try
            {
                if (!CanEnterAICaptionGroup())
                    return;

                Wup.Jce.JceInputStream ins = new Wup.Jce.JceInputStream(bytes.ToArray());
                MpsDeliverData data = new MpsDeliverData();
                data.ReadFrom(ins);

                if (string.IsNullOrEmpty(sCaptionStreamName) || sCaptionStreamName != data.sStreamName)
                    return;

                // The caption worker is checked before any interval is read, so it starts even for
                // notices that are later dropped.
                CheckRunAIThread();
                long lStartTs = 0;
                long lEndTs = 0;
                AICaptionTsType eType = AICaptionTsType.tsPTS;
                if (data.eTsType == 0)
                {
                    lStartTs = data.tPtsInterval.lStartTs;
                    lEndTs = data.tPtsInterval.lEndTs;
                }
                else if (data.eTsType == 1)
                {
                    lStartTs = data.tSeiDtsInterval.lStartTs;
                    lEndTs = data.tSeiDtsInterval.lEndTs;
                    eType = AICaptionTsType.tsSeiPts;
                }
                if (lEndTs != 0)
                    UpdateAiCaption(eType, data.vPayload.ToArray(), data.lId, lStartTs, lEndTs);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 更新AI字幕缓存数据
        /// </summary>
        internal void UpdateAiCaption(AICaptionTsType eTsType, byte[] bytes, long lId, long lStartTs, long lEndTs)
        {
            // SEI-timed captions need bPlayerSupportGetSeiDts. Intervals of zero or negative
            // length and payloads that decode to empty UTF-8 text are dropped before the list is
            // touched.
            try
            {
                if (!bPlayerSupportGetSeiDts && eTsType == AICaptionTsType.tsSeiPts)
                    return;

                long lInternal = lEndTs - lStartTs;
                if (lInternal <= 0)
                    return;

                String sValue = System.Text.Encoding.UTF8.GetString(bytes);
                if (String.IsNullOrEmpty(sValue))
                    return;

                var info = new AICaptionInfo();
                info.lEndTs = lEndTs;
                info.lStartTs = lStartTs;
                info.sCaption = sValue;
                info.lId = lId;
                info.lInternal = lInternal;
                info.eTsType = eTsType;

                bool bAdd = true;
                //重复数据先不压缩
                lock (lockAIObj)
                {
                    //lock住curCaptionItem
                    AICaptionInfo lastCaptionItem = null;
                    if (vAICaptionList.Count > 0)
                    {
                        // Caps the list: once it holds more than 80 entries, the oldest 40 are
                        // removed. For example, 81 entries become 41, and appending gives 42.
                        if (vAICaptionList.Count > 80)
                        {
                            vAICaptionList.RemoveRange(0, 40);
                        }

                        lastCaptionItem = vAICaptionList.Last();
                    }
                    else
                    {
                        // With an empty list, the new caption is compared with curCaptionItem, the
                        // one currently in use, so its end can still be trimmed.
                        lastCaptionItem = curCaptionItem;
                    }

                    if (lastCaptionItem != null)
                    {
                        // A caption whose timestamp type differs from the previous one is rejected
                        // instead of being mixed in.
                        if (lastCaptionItem.eTsType != info.eTsType)
                        {
                            bAdd = false;
                        }
                        else if (info.lId == lastCaptionItem.lId && lastCaptionItem.lEndTs > info.lStartTs)
                        {
                            if (lastCaptionItem.lStartTs >= info.lEndTs)
                            {
                                bAdd = false;
                            }
                            else
                            {
                                lastCaptionItem.lEndTs = info.lStartTs;
                                lastCaptionItem.lInternal = lastCaptionItem.lEndTs - lastCaptionItem.lStartTs;
                            }
                        }
                    }
                    if (bAdd)
                        vAICaptionList.Add(info);
                }
                // The report is sent once, on the first caption that passes the checks above,
                // whether or not it was appended.
                if (!bReprotAICaption)
                {
                    bReprotAICaption = true;
                    WelriTo.ReportEvent("usr/click/liveroom/ai_caption", "");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 判断是否可以进入消息组接收字幕消息
        /// </summary>
        public bool CanEnterAICaptionGroup()
        {
            // All three conditions must hold: player support, the user's switch and caption
            // display.
            return bPlayerSupportAiCaption && bOpenAiCaption && bShowAiCaption;
        }

        public void RegisterAICaptionGroup()
        {
            try
            {
                // Acts only when the group name changed: the old group is left first, then the new
                // name is stored and registered. Exceptions are swallowed, so a failure can leave
                // the new name stored.
                if (sRegisterAICaptionGroup != sAICaptionGroup)
                {
                    UnRegisterAICaptionGroup();
                    sRegisterAICaptionGroup = sAICaptionGroup;
                    NetService.Instance.RegGlobalGroup(sRegisterAICaptionGroup, true, null);
                }
            }
            catch { }
        }

        #endregion// FM AI字幕、视音频对齐SSC
    }
}
