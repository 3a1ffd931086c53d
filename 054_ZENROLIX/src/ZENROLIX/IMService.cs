/*
 * Holds the IM module's shared state and acts as its event hub. The host sets the paths and
 * injects the logger, network, message-bus, util and event sinks through the setters. It then
 * pushes login changes and raw notification bytes in through the public Fire* methods. Those
 * methods decode the payloads with Wup.WupHelper, update the stored login identity and raise
 * internal events for the rest of the module. Other classes, such as ImageFunc and LogHelper, read
 * Instance to get the temp path, the HTTP user agent and the logger.
 */
using System;
using System.Collections.Generic;
using ZENTERIX;
using ZENROLIX.Wrapper.Interface;
using VelreNex.WelriVo;
using ZENROLIX.Wrapper;
using ZENROLIX.ViewModel;
using System.Windows.Controls;
using ZENROLIX.View;
using ZENROLIX.LocalUI;
using Binding = System.Windows.Data.Binding;
using ContextMenu = System.Windows.Controls.ContextMenu;
using MessageBox = System.Windows.MessageBox;
using System.Windows;

namespace ZENROLIX
{
    public class IMService : IIMService
    {
        /// <summary>
        /// Assigned by the constructor, so whichever IMService was built last is the one ImageFunc
        /// and LogHelper read; it stays null until one is constructed.
        /// </summary>
        public static IMService Instance;
        #region         Interface         
        /// <summary>
        /// Raised only by the Fire*, Notice* and login methods of this class. Each uses ?.Invoke,
        /// so raising with no subscribers does nothing.
        /// </summary>
        internal event Action<bool> OnLogin;
        internal event Action OnPreLogout;
        internal event Action<ChatToUser> OnChatToUser;
        internal event Action<AnchorLivingState> OnAnchorLivingState;
        internal event Action<VelreNex.SolvoVo.EnterWatch> OnEnterWatch;
        internal event Action<UpdateSubscribeState> OnUpdateSubscribe;
        internal event Action<List<byte>> OnMsgPull;
        /// <summary>
        /// 跳转到IM主页面
        /// </summary>
        internal event Action OnGoBackToIMMainWin;
        /// <summary>
        /// 客服群窗口关闭
        /// </summary>
        internal event Action OnKeFuGroupWinClose;
        internal event Action<long, bool> OnSetSessionMsgNotDisturb;

        /// <summary>
        /// Set only through the Set* methods below and null until then; callers here reach Logger
        /// and Evt through ?. so a missing sink is skipped rather than failing.
        /// </summary>
        internal IIMLogger Logger;
        internal IIMReporter Reporter;
        internal IIMNet Net;
        internal IIMMsgBus MsgBus;
        internal IIMUtil Util;
        internal IIMEvent Evt;
        internal string sAppBasePath = "";              //当前程序目录
        /// <summary>
        /// ImageFunc joins this path directly to an MD5 key with no separator in between, so it
        /// needs its trailing directory separator.
        /// </summary>
        internal string sAppTempPath = "";              //缓存文件夹目录
        internal UserId userId = new ZENTERIX.UserId();            //登陆上oa的token       
        internal bool bDevEnv = false;                //是否是开发环境
        internal bool bLogined = false;             //是否登陆
        internal long lUid = 0;                     //登陆的uid
        /// <summary>
        /// Filled by FireLogin from sZenteRixUA and sent by ImageFunc.GetImage as the HTTP
        /// User-Agent; while empty, the request keeps its default agent.
        /// </summary>
        internal string sHttpUserAgent = "";

        public IMService()
        {
            Instance = this;

        }

        public void Init(string sAppBasePath, string sAppTempPath, bool bDevEnv = false)
        {
            this.sAppBasePath = sAppBasePath;
            this.sAppTempPath = sAppTempPath;
            this.bDevEnv = bDevEnv;
            var bLogin = IMVM.Instance.bLogin;
        }

        public void Uninit()
        {

        }

        public void NoticeGoBackToIMMainWnd()
        {
            this.OnGoBackToIMMainWin?.Invoke();
        }

        public void NoticKeFuGroupWndClose()
        {
            this.OnKeFuGroupWinClose?.Invoke();
        }

        /// <summary>
        /// Decodes with no try block, so a malformed payload's exception reaches the caller; the
        /// decoded object is handed to subscribers even if they are absent.
        /// </summary>
        public void FireAnchorLivingState(byte[] obj)
        {
            var ret = Wup.WupHelper.ByteToResp<AnchorLivingState>(obj);
            OnAnchorLivingState?.Invoke(ret);
        }

        public void FireEnterWatchNotice(byte[] obj)
        {
            var ret = Wup.WupHelper.ByteToResp<VelreNex.SolvoVo.EnterWatch>(obj);
            OnEnterWatch?.Invoke(ret);
        }

        public void FireUpdateSubscribe(byte[] obj)
        {
            var ret = Wup.WupHelper.ByteToResp<UpdateSubscribeState>(obj);
            OnUpdateSubscribe?.Invoke(ret);
        }

        /// <summary>
        /// Passes the byte list through undecoded; subscribers do their own parsing.
        /// </summary>
        public void FireMsgPullNotify(List<byte> bytes)
        {
            OnMsgPull?.Invoke(bytes);
        }

        public void FireChatToUserNotice(byte[] obj)
        {
            var ret = Wup.WupHelper.ByteToResp<ChatToUser>(obj);
            OnChatToUser?.Invoke(ret);
        }

        /// <summary>
        /// Only refreshes the token fields of the current session: it is ignored when not logged in
        /// or when lUid differs from the stored uid, and it leaves lUid and sCookie unchanged.
        /// </summary>
        public void RefreshLoginToken(long lUid, string sGuid, string sZenteRixUA, string sToken, int iTokenType)
        {
            try
            {
                if (!bLogined || this.lUid != lUid) return;

                userId.sGuid = sGuid;
                userId.sToken = sToken;
                userId.sZenteRixUA = sZenteRixUA;
                userId.iTokenType = iTokenType;
            }
            catch
            { }
        }

        public void FireLogin(bool bLogined, long lUid, string sGuid, string sToken, string sZenteRixUA, string sCookie, int iTokenType)
        {
            try
            {
                // State changes only when both the flag and the uid differ from the stored ones.
                // For example, stored (false, 0) then (true, 123) logs in, later (false, 0) logs
                // out, but (false, 123) is ignored because the uid matches.
                if (this.bLogined != bLogined && this.lUid != lUid)
                {
                    this.bLogined = bLogined;
                    if (!this.bLogined)
                    {
                        // Raised before the fields are overwritten, so logout handlers still see
                        // the old uid and token in userId.
                        OnPreLogout?.Invoke();
                    }

                    this.lUid = lUid;
                    userId.lUid = lUid;
                    userId.sGuid = sGuid;
                    userId.sToken = sToken;
                    userId.sZenteRixUA = sZenteRixUA;
                    userId.sCookie = sCookie;
                    userId.iTokenType = iTokenType;
                    if (!string.IsNullOrEmpty(sZenteRixUA))
                    {
                        // The second '&' field becomes the image user agent, e.g. "a&1.2&b" gives
                        // "zenterix-pc-exe-1.2". With fewer than two fields the previous value
                        // stays.
                        var listt = sZenteRixUA.Split('&');
                        if (listt != null && listt.Length > 1)
                        {
                            this.sHttpUserAgent = "zenterix-pc-exe-" + listt[1];
                        }
                    }

                    // Raised after userId and sHttpUserAgent are updated, so handlers can use the
                    // new credentials immediately.
                    OnLogin?.Invoke(bLogined);
                }
            }
            catch
            {

            }
        }

        #endregion


        //-------------------------------------------
        public void SetLogger(IIMLogger logger)
        {
            Logger = logger;
        }

        public void SetReporter(IIMReporter reporter)
        {
            Reporter = reporter;
        }

        public void SetNet(IIMNet net)
        {
            Net = net;
        }

        public void SetMsgBus(IIMMsgBus msgBus)
        {
            MsgBus = msgBus;
        }

        public void SetUtil(IIMUtil util)
        {
            Util = util;
        }

        public void SetEvent(IIMEvent evt)
        {
            Evt = evt;
        }

        /// <summary>
        /// Forwards to the injected event sink if one is set; exceptions from the sink are
        /// swallowed so UI code calling this is never interrupted.
        /// </summary>
        internal void FireMsgCountUpdated(int msgCount)
        {
            try
            {
                Evt?.OnMsgCountUpdated(msgCount);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 打开内置应用
        /// </summary>
        /// <param name="sUrl"></param>
        internal void OpenInnerAppletByTelmeto(string sUrl)
        {
            try
            {
                Evt?.OnTelmeToOpenInnerApplet(sUrl);
            }
            catch
            {
            }
        }
    }
}
