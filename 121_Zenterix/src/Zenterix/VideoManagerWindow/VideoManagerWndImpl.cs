/*
 * Entry point for the video manager feature. A lazily created singleton receives message-bus
 * traffic, decides when to open the video manager window and keeps the single open window in
 * VideoWnd. InitMsgBus must run before login notices can arrive; those notices are decoded and
 * raised as OnLoginStateChange. A show request, from bus configuration data or a JceStruct, leads
 * to ShowVideoWnd. That method either starts login or sends a phone-bind check whose reply opens
 * the window or prompts the user to bind a phone. Requests carry a header signed from the app id,
 * version and key constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Threading;
using System.Web;
using System.IO;
using BelvaTra.MsgBus;
using Wup;
using Wup.Jce;
using BelvaTra;
using BelvaTra.Login;
using System.Windows;
using BelvaTra.UI;
using BelvaTra.Net;
using System.Diagnostics;
using Zenterix.VideoManagerWindow.Model;
using Zenterix.VideoManagerWindow.Views;
using BelvaTra.MsgBox;

namespace Zenterix.VideoManagerWindow
{
    public class VideoManagerWndImpl
    {
        /// <summary>
        /// Lazy calls the public parameterless constructor on the first access to Instance, and by
        /// default only one instance is created even under concurrent access.
        /// </summary>
        static private Lazy<VideoManagerWndImpl> lazyInstance = new Lazy<VideoManagerWndImpl>();
        static public VideoManagerWndImpl Instance { get { return lazyInstance.Value; } }

        internal MsgBusImpl BusImpl { get; set; } = new MsgBusImpl();

        static string kThirdPartyAuthAppId = "YOUR_APP_ID";
        static string kThirdPartyAuthAppKey = "YOUR_APP_KEY";
        static string kThirdPartyAuthAppVersion = "1.0";

        /// <summary>
        /// Holds at most one window. OnReqPhoneBind creates it only when this is null, and
        /// VideoManagerWnd's Closed handler sets it back to null.
        /// </summary>
        static internal VideoManagerWnd VideoWnd = null;

        public event Action<bool> OnLoginStateChange;
        public event Action<FileUploadNotify> OnFileUploadNotify;

        public VideoManagerWndImpl()
        {
        }
        public void InitMsgBus()
        {
            // The callback is assigned before registering, so messages delivered after
            // registration already have a handler.
            BusImpl.InvokeBusRecv = OnBusRecvMsg;
            MsgService.Register(BusImpl);
        }
        void OnBusRecvMsg(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string,object> objMap)
        {
            try
            {
                // Messages are matched by the full type name of the notice, and any other uri is
                // ignored. An exception while decoding ends handling without effect.
                if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    OnLoginStateChangeNotcie(data);
                }
            }
            catch { }
        }

        public void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                // The configuration map is keyed by the full type name of ShowViewMgr, and its
                // value must be a JceStruct. When bShow is false the window is left as it is.
                if (cfg.ContainsKey(typeof(VelreNex.SolvoVo.ShowViewMgr).ToString()))
                {
                    var obj = cfg[typeof(VelreNex.SolvoVo.ShowViewMgr).ToString()] as JceStruct;
                    var showVM = WupHelper.JceToResp<VelreNex.SolvoVo.ShowViewMgr>(obj);
                    if (showVM.bShow)
                    {
                        ShowVideoWnd();
                    }
                }
            }
            catch { }
        }
        public void OnShowViewMgr(JceStruct jce)
        {
            try
            {
                var showVM = WupHelper.JceToResp<VelreNex.SolvoVo.ShowViewMgr>(jce);
                if (showVM.bShow)
                {
                    ShowVideoWnd();
                }
            }
            catch { }
        }

        void OnLoginStateChangeNotcie(List<byte> data)
        {
            try
            {
                var notice = WupHelper.ByteToResp<LoginStateChangeNotcie>(data.ToArray());
                OnLoginStateChange?.Invoke(notice.bLogined);
            }
            catch { }
        }

        static public VideoManagerWnd CreateVideoManagerWindow()
        {
            return new VideoManagerWnd();
        }

        static public string NeedShowVideoUploadingMsgBoxOnWindowClose()
        {
            // Returns the text "true" or "false" rather than a bool. Any exception during the
            // check yields "false".
            string bRet = "false";
            try
            {
                bool needShow = VideoMgrSettings.Instance().bRemindMeWhenHasLoadingFile &&
                                FileUploadManagerImpl.Instance().IsHasUploadTask();
                if (needShow == true)
                {
                    bRet = "true";
                }
            }
            catch {}
            return bRet;
        }

        /// <summary>
        /// When logged out this only starts the login flow and does not reopen the window
        /// afterwards; when logged in, the window shows only after the phone-bind check replies.
        /// </summary>
        // The title bar (172) invokes it by reflection as a static method.
        static public void ShowVideoWnd()
        {
            try
            {
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                }
                else
                {
                    // The phone-bind check identifies the user by lUid and is sent to "userinfoui"
                    // / "CheckPhoneBind". The reply goes to OnReqPhoneBind on the singleton.
                    var req = new RALVAZA.CheckPhoneBindReq();

                    req.header = Instance.GenerateThirdAuthCommonHeader();
                    req.lUid = FXService.Instance.UserId(false).lUid;

                    TafReq tafReq = new TafReq();
                    tafReq.reqPack = WupHelper.MakeupPacket<RALVAZA.CheckPhoneBindReq>(req, "userinfoui", "CheckPhoneBind");
                    tafReq.OnCallRsp += Instance.OnReqPhoneBind;

                    NetService.Instance.Req(tafReq);
                }
            }
            catch { }
        }

        void OnReqPhoneBind(TafRsp obj)
        {
            try
            {
                // A missing packet, or one that fails to parse, ends handling silently: the user
                // sees neither the window nor the binding prompt.
                if (obj?.rspPack == null)
                {
                    return;
                }

                var rsp = WupHelper.PacketToResp<RALVAZA.CheckPhoneBindRsp>(obj.rspPack);

                if (rsp == null)
                {
                    return;
                }
                
                // Status 1 opens the window. Every other status, unknown ones included, shows the
                // binding prompt.
                if (rsp.status == 1)
                {
                    // Window work is posted to the UI thread. Hide followed by Show re-presents an
                    // existing window instead of opening a second one, and a minimized or
                    // maximized window is set back to Normal.
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (VideoWnd == null)
                                VideoWnd = new VideoManagerWnd();

                            VideoWnd.Hide();
                            VideoWnd.Show();
                            if (VideoWnd.WindowState != System.Windows.WindowState.Normal)
                            {
                                VideoWnd.WindowState = System.Windows.WindowState.Normal;
                            }
                        }
                        catch { }
                    });
                    // The event is reported right after the window work is posted, before the
                    // window is actually shown.
                    BelvaTra.Report.WelriTo.ReportEvent("Anchor/HomePage/VideoManagement", "点击/主播侧/主界面/视频管理");
                }
                else
                {
                    ShowNoBindingTips();
                }
            }
            catch { }
        }

        void ShowNoBindingTips()
        {
            MsgBoxOption msbOpt = new MsgBoxOption
            {
                MsgText = "绑定手机后才可使用视频管理功能哦",
                OkContent = "立即绑定手机",
                CancelVisible = false
            };
            // Only OK can be chosen because Cancel is hidden. An empty bind URL opens nothing;
            // otherwise the shell opens the URL with its default handler.
            msbOpt.Act += (bool bRet) =>
            {
                if (bRet)
                {
                    string url = LoginService.Instance.GetBindMobileWebUrl();
                    if (url.Length > 0)
                    {
                        Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                    }
                }
            };

            MsgBoxService.ShowAsync(msbOpt);
        }

        //生成通用的登录请求头
        RALVAZA.CommRequestHeader GenerateThirdAuthCommonHeader()
        {
            RALVAZA.CommRequestHeader header = new RALVAZA.CommRequestHeader();
            try
            {
                // The sign is the MD5 of appid + version + key joined as one string in
                // Encoding.Default, as lowercase hex cut to the first 8 characters. For example,
                // the 16-byte hash gives 32 hex characters, and 8 are kept. If hashing fails, the
                // header keeps appid and appVer but has no appSign.
                header.appid = kThirdPartyAuthAppId;
                header.appVer = kThirdPartyAuthAppVersion;
                string sStr = kThirdPartyAuthAppId + kThirdPartyAuthAppVersion + kThirdPartyAuthAppKey;
                byte[] signByte = MD5.Create().ComputeHash(Encoding.Default.GetBytes(sStr));

                string signStr = _ByteArrayToHexString(signByte);
                if (signStr.Length > 8)
                {
                    signStr = signStr.Substring(0, 8);
                }
                signStr = signStr.ToLower();
                header.appSign = signStr;
            }
            catch { }
            return header;
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte, so bytes 0x0A, 0xFF give "0aff". On an
        /// exception it returns an empty string.
        /// </summary>
        String _ByteArrayToHexString(byte[] data)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    sb.Append(data[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception) { }
            return "";
        }


        /// <summary>
        /// 通知视频管理窗口
        /// </summary>
        public void NotifyFileUpload(FileUploadNotify cmd)
        {
            // With no subscribers the notification is dropped.
            OnFileUploadNotify?.Invoke(cmd);
        }
    }
}
