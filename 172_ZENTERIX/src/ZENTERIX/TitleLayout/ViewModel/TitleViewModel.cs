/*
 * Drives a title bar. The constructor subscribes handlers on three message channels, and each
 * handler sets bindable flags (bBackEnable, bSeeVisible, RefreshVisible, bMaximization) that the
 * view observes. Commands work the other way, turning clicks into bus messages that close,
 * minimize or maximize the window, switch pages or live lists, or refresh, and most of them also
 * post a click report. Each command is built on first read and cached, and most handlers catch and
 * drop exceptions. VideoMgrVM, a lazily created singleton, sends a signed phone-binding check and
 * then either opens a window from a separately loaded assembly or prompts the user to bind a
 * phone.
 */
using System;
using MsgBus;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using System.Collections.Generic;
using Zenterix.MessageBus.LocalComm;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdVideo;
using Wup;
using RALVAZA;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdPage;
using System.Windows;
using System.Windows.Interop;
using System.Security.Cryptography;
using System.Text;

namespace Zenterix.TitleLayout.ViewModel
{
    public class TitleViewModel : ViewModelBase
    {

        private static string kThirdPartyAuthAppId = "YOUR_APP_ID";
        private static string kThirdPartyAuthAppKey = "YOUR_APP_KEY";
        private static string kThirdPartyAuthAppVersion = "1.0";

        #region property

        /// <summary>
        /// Tracks whether the window is maximized. WinMaxCmd sets it directly, and the
        /// WinMaximizationNotice handler copies it from each notice. MvvmLight's Set raises
        /// PropertyChanged only when the value actually changes.
        /// </summary>
        private bool _bMaximization = false;
        public bool bMaximization
        {
            get { return _bMaximization; }
            set { Set<bool>("bMaximization", ref _bMaximization, value); }
        }

        /// <summary>
        /// Enables the back button. Only OnCallShowBack can turn it on; every mode-switch handler
        /// in this class switches it off.
        /// </summary>
        private bool _bBackEnable = false;
        public bool bBackEnable
        {
            get { return _bBackEnable; }
            set { Set<bool>("bBackEnable", ref _bBackEnable, value); }
        }

        /// <summary>
        /// Shows the button bound to SeeCmd. Every handler that sets both flags keeps this one the
        /// inverse of RefreshVisible: entering anchor or presenter mode shows it and hides refresh,
        /// and leaving anchor or JiaoYou mode does the reverse.
        /// </summary>
        private bool _bSeeVisible = false;
        public bool bSeeVisible
        {
            get { return _bSeeVisible; }
            set { Set<bool>("bSeeVisible", ref _bSeeVisible, value); }
        }

        /// <summary>
        /// Starts true, so the refresh button is visible until an enter handler hides it.
        /// </summary>
        private bool _refreshVisible = true;

        public bool RefreshVisible
        {
            get
            {
                return _refreshVisible;
            }

            set
            {
                Set<bool>("RefreshVisible", ref _refreshVisible, value);
            }
        }

        /// <summary>
        /// Places the new-badge image 15 to the right of its layout slot and, through the negative
        /// top margin, 28 above it.
        /// </summary>
        private Thickness _playTogetherNewIcoMargin = new Thickness(15, -28, 0, 0);
        public Thickness playTogetherNewIcoMargin
        {
            get { return _playTogetherNewIcoMargin; }
            set { Set<Thickness>("playTogetherNewIcoMargin", ref _playTogetherNewIcoMargin, value); }
        }

        /// <summary>
        /// Shows the new badge on the accompany button. AccompanyCmd reads it into the report's
        /// firstClick flag before clearing it.
        /// </summary>
        private bool _playTogetherNewIcoVisible = false;
        public bool playTogetherNewIcoVisible
        {
            get { return _playTogetherNewIcoVisible; }
            set { Set<bool>("playTogetherNewIcoVisible", ref _playTogetherNewIcoVisible, value); }
        }

        #endregion

        #region construct

        /// <summary>
        /// Subscribes on the local channel and the center channel, which are keyed by define
        /// values, and on CommImpl, which is keyed by message type. The handlers only assign
        /// properties, so when events arrive in any order the last write is the one that stays in
        /// effect.
        /// </summary>
        public TitleViewModel()
        {
            // 本地通道
            global::MsgBus.LocalCommImpl.Instance().Register(LocalCommDefine.SWITCH_ANCHOR, new Action<global::MsgBus.LocalCommDefine, object>(OnCallEnterAnchor));
            global::MsgBus.LocalCommImpl.Instance().Register(LocalCommDefine.EXIT_ANCHOR, new Action<global::MsgBus.LocalCommDefine, object>(OnCallExitAnchor));
            global::MsgBus.LocalCommImpl.Instance().Register(LocalCommDefine.EXIT_JIAOYOU, new Action<global::MsgBus.LocalCommDefine, object>(OnCallExitJiaoYou));

            // 核心注册
            global::MsgBus.CenterInfo.Instance().Register(LocalCenterDefine.GAME_SHOW_BACK, new Action<object>(OnCallShowBack));

            // 教游开关
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(PresenterToJiaoYouViwer), (object obj) =>
            {
                try
                {
                    // Sets the same three flags as OnCallEnterAnchor: back disabled, see shown,
                    // refresh hidden.
                    bBackEnable = false;
                    bSeeVisible = true;
                    RefreshVisible = false;
                }
                catch (Exception ex)
                {

                }
            });

            // Keeps bMaximization in step with each WinMaximizationNotice that CommImpl delivers
            // to this registration.
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(WinMaximizationNotice), (obj) =>
            {
                try
                {
                    // A null or wrong-typed payload makes the as-cast yield null, and the handler
                    // then returns without touching bMaximization.
                    WinMaximizationNotice notice = obj as WinMaximizationNotice;
                    if (null == notice)
                        return;
                    bMaximization = notice.bMaximization;
                }
                catch (Exception ex)
                {
                }

            });
        }

        // 显示返回按钮
        private void OnCallShowBack(object obj)
        {
            try
            {
                // Acts only on a ShowBackButton payload. Its bShow can both enable and disable
                // back, unlike the other handlers, which only disable it.
                global::MsgBus.LocalCenter.ShowBackButton evt = obj as global::MsgBus.LocalCenter.ShowBackButton;
                if (null == evt)
                    return;
                bBackEnable = evt.bShow;
            }
            catch
            {
            }
        }

        // 主播侧开关
        private void OnCallEnterAnchor(LocalCommDefine localDefine, object obj)
        {
            try
            {
                bBackEnable = false;
                bSeeVisible = true;
                RefreshVisible = false;
            }
            catch
            {
            }
        }

        // 教游侧开关
        private void OnCallExitJiaoYou(LocalCommDefine localDefine, object obj)
        {
            try
            {
                // Both exit events put the three flags back to their field initializer values:
                // false, false, true.
                bBackEnable = false;
                bSeeVisible = false;
                RefreshVisible = true;
            }
            catch
            {
            }
        }

        // 主播侧开关
        private void OnCallExitAnchor(LocalCommDefine localDefine, object obj)
        {
            try
            {
                // Same reset as OnCallExitJiaoYou, so EXIT_ANCHOR and EXIT_JIAOYOU leave identical
                // state.
                bBackEnable = false;
                bSeeVisible = false;
                RefreshVisible = true;
            }
            catch
            {
            }
        }

        #endregion construct

        #region command

        private RelayCommand _LogoClickCmd;

        public RelayCommand LogoClickCmd
        {
            get
            {
                // Created on first read and cached, so a binding that reads the property more than
                // once gets the same command object. The same ?? pattern backs every command
                // below.
                return _LogoClickCmd
                    ?? (_LogoClickCmd = new RelayCommand(
                   () =>
                   {
                       try
                       {
                           // 主播侧上麦了。显示toast
                           if (global::MsgBus.CenterInfo.Instance().bAnchorStartLive)
                           {
                               // While the anchor is live, the switch is refused with an OK-only
                               // message box telling the user to stop streaming first.
                               MessageBoxReq msgBoxReq = new MessageBoxReq();
                               msgBoxReq.MsgText = "您正在直播中，暂时无法切换到观众端，请停播后重试！";
                               msgBoxReq.CancelVisible = false;
                               Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);

                           }
                           else
                           {
                               // Passes game id 0 with a label meaning all lives.
                               global::MsgBus.CenterInfo.Instance().CommLives(0, "全部直播");
                           }

                           // The click is reported in both branches, including when the switch was
                           // refused.
                           ClickEvent reportMsg = new ClickEvent();
                           reportMsg.sEventKey = "Audience/TopColumn/ZenterixLogo";
                           reportMsg.sEventDes = "点击/观众端/顶部栏/虎牙logo";
                           Zenterix.MessageBus.CommImpl.Impl.PostMessage(reportMsg);
                       }
                       catch
                       {
                       }
                   }));
                    
            }
        }

        private RelayCommand _winCloseCmd;

        /// <summary>
        /// 关闭按钮
        /// </summary>
        public RelayCommand WinCloseCmd
        {
            get
            {
                return _winCloseCmd
                      ?? (_winCloseCmd = new RelayCommand(
                                          () =>
                                          {
                                              #region code

                                              // The window isn't closed here; a WinCloseNotice is
                                              // posted and the click is reported.
                                              WinCloseNotice msg = new WinCloseNotice();
                                              CommImpl.Impl.PostMessage(msg);
                                              ReportClickEvent("Audience/TopColumn/Close");

                                              #endregion code
                                          }));
            }
        }

        private RelayCommand<object> _winMaxCmd;

        /// <summary>
        /// 最大化按钮
        /// </summary>
        public RelayCommand<object> WinMaxCmd
        {
            get
            {
                return _winMaxCmd
                      ?? (_winMaxCmd = new RelayCommand<object>(                                          
                                          (o) =>
                                          {
                                              #region code

                                              try
                                              {
                                                  // Parses the command parameter as an integer. "0"
                                                  // sets bMaximization true and reports a Maximize
                                                  // click. Any other integer, such as "1", sets it
                                                  // false and reports nothing. A null or non-numeric
                                                  // parameter throws into the catch, so nothing is
                                                  // posted.
                                                  int maximize = int.Parse(o.ToString());
                                                  WinMaximizationNotice msg = new WinMaximizationNotice();
                                                  bMaximization = (0 == maximize) ? true : false;
                                                  msg.bMaximization = bMaximization;
                                                  CommImpl.Impl.PostMessage(msg);
                                                  if (maximize == 0)
                                                      ReportClickEvent("Audience/TopColumn/Maximize");
                                              }
                                              catch (Exception ex)
                                              {
                                              }

                                              #endregion code
                                          }));
            }
        }
        
        private RelayCommand _winMinCmd;

        /// <summary>
        /// 最小化按钮
        /// </summary>
        public RelayCommand WinMinCmd
        {
            get
            {
                return _winMinCmd
                      ?? (_winMinCmd = new RelayCommand(
                                          () =>
                                          {
                                              #region code

                                              try
                                              {
                                                  WinMinimizationNotice msg = new WinMinimizationNotice();
                                                  // bMinimized is always set to true; this command has
                                                  // no restore path.
                                                  msg.bMinimized = true;
                                                  CommImpl.Impl.PostMessage(msg);
                                                  ReportClickEvent("Audience/TopColumn/Minimize");
                                              }
                                              catch (Exception ex)
                                              {
                                              }

                                              #endregion code
                                          }));
            }
        }
        
        private RelayCommand _backCmd;

        /// <summary>
        /// 返回按钮
        /// </summary>
        public RelayCommand BackCmd
        {
            get
            {
                return _backCmd
                      ?? (_backCmd = new RelayCommand(
                                          () =>
                                          {
                                              #region code

                                              try
                                              {
                                                  // Where the user came from decides the return. From
                                                  // Anchor, the live list for the current game id and
                                                  // name is reopened. Otherwise a SWITCH_PAGE_ACTIVITY
                                                  // message carries LastActivity back over the local
                                                  // channel.
                                                  if (global::MsgBus.CenterInfo.Instance().LastActivity == global::MsgBus.LocalComm.CommActivity.ActivityType.Anchor)
                                                  {
                                                      global::MsgBus.CenterInfo.Instance().CommLives(global::MsgBus.CenterInfo.Instance().iCurLiveGameId
                                                         , global::MsgBus.CenterInfo.Instance().sCurGameName);
                                                      
                                                  }
                                                  else
                                                  {
                                                      // PostMessage on the local channel takes an array of
                                                      // key/value pairs, so a one-entry list is built and
                                                      // converted.
                                                      List<KeyValuePair<global::MsgBus.LocalCommDefine, object>> param =
                                                      new List<KeyValuePair<global::MsgBus.LocalCommDefine, object>>();

                                                      global::MsgBus.LocalComm.CommActivity evt = new global::MsgBus.LocalComm.CommActivity();
                                                      evt.iActivityType = global::MsgBus.CenterInfo.Instance().LastActivity;
                                                      param.Add(new KeyValuePair<global::MsgBus.LocalCommDefine, object>(global::MsgBus.LocalCommDefine.SWITCH_PAGE_ACTIVITY, evt));
                                                      global::MsgBus.LocalCommImpl.Instance().PostMessage(param.ToArray());
                                                  }
                                                  // Reported after either branch; an exception inside
                                                  // a branch skips the report.
                                                  ReportClickEvent("Audience/LiveRoom/Return");
                                              }
                                              catch (Exception ex)
                                              {
                                              }

                                              #endregion code
                                          }));
            }
        }
        
        private RelayCommand _seeCmd;

        public RelayCommand SeeCmd
        {
            get
            {
                return _seeCmd
                    ?? (_seeCmd = new RelayCommand(
                                          () =>
                                          {
                                              #region code

                                              try
                                              {
                                                  // Uses the same live-anchor guard and message as
                                                  // LogoClickCmd, but this command reports no click.
                                                  if (global::MsgBus.CenterInfo.Instance().bAnchorStartLive)
                                                  {
                                                      MessageBoxReq msgBoxReq = new MessageBoxReq();
                                                      msgBoxReq.MsgText = "您正在直播中，暂时无法切换到观众端，请停播后重试！";
                                                      msgBoxReq.CancelVisible = false;
                                                      Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
                                                  }
                                                  else
                                                  {
                                                      if (global::MsgBus.CenterInfo.Instance().LastActivity == global::MsgBus.LocalComm.CommActivity.ActivityType.Anchor)
                                                      {
                                                          // Unlike BackCmd, this passes the game name as an
                                                          // empty string.
                                                          global::MsgBus.CenterInfo.Instance().CommLives(global::MsgBus.CenterInfo.Instance().iCurLiveGameId
                                                             , "");
                                                      }
                                                      else
                                                      {
                                                          List<KeyValuePair<global::MsgBus.LocalCommDefine, object>> param =
                                                          new List<KeyValuePair<global::MsgBus.LocalCommDefine, object>>();

                                                          global::MsgBus.LocalComm.CommActivity evt = new global::MsgBus.LocalComm.CommActivity();
                                                          evt.iActivityType = global::MsgBus.CenterInfo.Instance().LastActivity;
                                                          param.Add(new KeyValuePair<global::MsgBus.LocalCommDefine, object>(global::MsgBus.LocalCommDefine.SWITCH_PAGE_ACTIVITY, evt));
                                                          global::MsgBus.LocalCommImpl.Instance().PostMessage(param.ToArray());
                                                      }
                                                      // Posted only when the switch went ahead; the
                                                      // anchor-live branch skips it.
                                                      Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.LocalComm.CommActiveNevViwerState() { iState = 2 });
                                                  }
                                              }
                                              catch (Exception ex)
                                              {
                                              }

                                              #endregion code
                                          }));
            }
        }

        private RelayCommand _accompanyCmd;

        public RelayCommand AccompanyCmd
        {
            get
            {
                return _accompanyCmd
                    ?? (_accompanyCmd = new RelayCommand(
                                          () =>
                                          {
                                              #region code

                                              try
                                              {
                                                  // Chooses 4111 when NetImpl reports a test
                                                  // environment and 5367 otherwise.
                                                  int lGameId = Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment() ? 4111:5367;
                                                  string sGameName = "陪玩";
                                                  global::MsgBus.CenterInfo.Instance().CommLives(lGameId, sGameName);


                                                  //上报新导航点击数据
                                                  string strKey = "click/topbar/menu/peiwan";
                                                  // Builds a query-like key. With uid 123 and the
                                                  // badge visible it becomes
                                                  // "click/topbar/menu/peiwan&uid=123&time=" followed
                                                  // by the local time as yyyyMMddHHmmss and then
                                                  // "&firstClick=1".
                                                  strKey += "&uid=" + global::MsgBus.CenterInfo.Instance().UserId(false).lUid;
                                                  strKey += "&time=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                                                  // Read here, before the flag is cleared at the end
                                                  // of this command, so firstClick is 1 only while the
                                                  // badge is still showing.
                                                  strKey += "&firstClick=" + (playTogetherNewIcoVisible ? "1" : "0");

                                                  Zenterix.MessageBus.CmdReport.ReportEvent reportMsg = new Zenterix.MessageBus.CmdReport.ReportEvent();
                                                  reportMsg.sEventKey = strKey;
                                                  Zenterix.MessageBus.CommImpl.Impl.PostMessage(reportMsg);
                                                  //已点击陪玩图标，下次会话不再出现新标icon
                                                  Zenterix.MessageBus.ConfigXmlSet.setConfig("hasClickNewPlayTogetherIco", "1", "DaldeVio.config.xml");
                                                  // Cleared last so every earlier step reads the old
                                                  // value; the config write just above is what keeps
                                                  // it off beyond this instance.
                                                  playTogetherNewIcoVisible = false;
                                              }
                                              catch (Exception ex)
                                              {
                                              }
                                              #endregion code

                                          }));
            }
        }

        private RelayCommand _refreshCmd;
        public RelayCommand RefreshCmd
        {
            get
            {
                return _refreshCmd
                    ?? (_refreshCmd = new RelayCommand(
                                          () =>
                                          {
                                              #region code

                                              try
                                              {
                                                  // Posts a Refresh with no payload; the command
                                                  // itself changes no state.
                                                  Refresh evt = new Refresh();
                                                  Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
                                              }
                                              catch (Exception ex)
                                              {
                                              }

                                              #endregion code
                                          }));
            }
        }

        private RelayCommand _beginLiveCmd;

        public RelayCommand BeginLiveCmd
        {
            get
            {
                return _beginLiveCmd
                      ?? (_beginLiveCmd = new RelayCommand(
                                          () =>
                                          {
                                              #region code




                                              #endregion code
                                          }));
            }
        }

        /// <summary>
        /// Shared by the window and back commands. It posts a ClickEvent with only the key and
        /// leaves sEventDes unset, unlike LogoClickCmd, which sets both.
        /// </summary>
        private void ReportClickEvent(string strKey)
        {
            ClickEvent reportMsg = new ClickEvent();
            reportMsg.sEventKey = strKey;
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(reportMsg);
        }

        private RelayCommand _videoMgrCmd;

        public RelayCommand VideoMgrCmd
        {
            get
            {
                return _videoMgrCmd
                      ?? (_videoMgrCmd = new RelayCommand(
                                          () =>
                                          {
                                              #region code
                                              #endregion code
                                          }));
            }
        }
        #endregion command

        #region method

        private void OpenVideoMgrWnd()
        {
        }

        /// <summary>
        /// 显示无绑定手机的默念
        /// </summary>
        private void ShowNoBindingTips()
        {
            MessageBoxReq msgBoxReq = new MessageBoxReq();
            msgBoxReq.CancelVisible = false;
            msgBoxReq.MsgText = "绑定手机后才可使用视频管理功能哦";
            msgBoxReq.OkContent = "立即绑定手机";

            msgBoxReq.act = new Action<object>((obj) =>
            {
                bool show;
                if (Boolean.TryParse(obj.ToString(), out show) && show)
                {
                    GetMobileBindingUrlWithSDK req = new GetMobileBindingUrlWithSDK();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                }
            });

            Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
        }

        private string _ByteArrayToHexString(byte[] data)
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
            catch (Exception ex)
            {
            }
            return "";
        }

        private CommRequestHeader GenerateThirdAuthCommonHeader()
        {
            CommRequestHeader header = new CommRequestHeader();
            try
            {
                header.appid = kThirdPartyAuthAppId;
                header.appVer = kThirdPartyAuthAppVersion;

                string appSignaturString = kThirdPartyAuthAppId + kThirdPartyAuthAppVersion + kThirdPartyAuthAppKey;
                byte[] byteKey = MD5.Create().ComputeHash(ASCIIEncoding.Default.GetBytes(appSignaturString));

                string result = this._ByteArrayToHexString(byteKey);
                if (result.Length > 8)
                {
                    result = result.Substring(0, 8);
                }


                result = result.ToLower();
                header.appSign = result;
            }
            catch
            {
            }
            return header;
        }

        #endregion method

    }

    /// <summary>
    /// Runs the video-management flow: a login check, then a phone-binding check over the network,
    /// then either the video window or a bind prompt. Instance() is its entry point.
    /// </summary>
    internal class VideoMgrVM
    {
        #region fields
        /// <summary>
        /// Cached ShowVideoWnd MethodInfo. It stays null until the type is found, so a failed
        /// lookup is retried on the next OpenVideoWnd call.
        /// </summary>
        private System.Reflection.MethodInfo showVideoMethod;

        private static VideoMgrVM _instance = null;

        /// <summary>
        /// Guards creation of the single instance in Instance().
        /// </summary>
        private static object LockInstance = new object();

        /// <summary>
        /// The id, version and key feed both the request header and its signature in
        /// GenerateThirdAuthCommonHeader.
        /// </summary>
        private static string kThirdPartyAuthAppId = "YOUR_APP_ID";
        private static string kThirdPartyAuthAppKey = "YOUR_APP_KEY";
        private static string kThirdPartyAuthAppVersion = "1.0";
        #endregion

        #region method
        /// <summary>
        /// Double-checked creation: the outer test skips the lock once an instance exists, and the
        /// inner test stops a thread that waited on the lock from creating a second one.
        /// </summary>
        internal static VideoMgrVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                        _instance = new VideoMgrVM();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Writes each byte as two lowercase hex digits, so 0x0A gives "0a" and a 16-byte MD5 hash
        /// gives 32 characters. A null array throws inside the try, and the method returns an empty
        /// string.
        /// </summary>
        private string _ByteArrayToHexString(byte[] data)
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
            catch (Exception ex)
            {
            }
            return "";
        }

        /// <summary>
        /// Fills appid and appVer and signs them: appSign is the first 8 hex characters of MD5(id +
        /// version + key). The hash is 16 bytes, or 32 hex characters, so the cut always applies.
        /// If hashing fails, the header is returned with only the fields set before the failure.
        /// </summary>
        private CommRequestHeader GenerateThirdAuthCommonHeader()
        {
            CommRequestHeader header = new CommRequestHeader();
            try
            {
                header.appid = kThirdPartyAuthAppId;
                header.appVer = kThirdPartyAuthAppVersion;

                string appSignaturString = kThirdPartyAuthAppId + kThirdPartyAuthAppVersion + kThirdPartyAuthAppKey;
                // ASCIIEncoding.Default is Encoding.Default reached through a subclass, so the
                // bytes come from the platform's default encoding, not ASCII.
                byte[] byteKey = MD5.Create().ComputeHash(ASCIIEncoding.Default.GetBytes(appSignaturString));

                string result = this._ByteArrayToHexString(byteKey);
                if (result.Length > 8)
                {
                    result = result.Substring(0, 8);
                }


                // Format x2 already yields lowercase, so this leaves the value unchanged.
                result = result.ToLower();
                header.appSign = result;
            }
            catch
            {
            }
            return header;
        }

        internal void DoVideoMgr()
        {
            try
            {
                // When the user isn't logged in, this opens the login window and stops; nothing
                // here resumes the flow after login.
                if (!global::MsgBus.CenterInfo.Instance().bLogined)
                {
                    global::MsgBus.CenterInfo.Instance().ShowLoginWnd();
                    return;
                }

                // Builds the request with the signed header and the current uid, packs it under
                // the names userinfoui and CheckPhoneBind, and hands OnReqPhoneBind to the request
                // as its reply callback.
                CheckPhoneBindReq req = new CheckPhoneBindReq();
                req.header = GenerateThirdAuthCommonHeader();
                req.lUid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;
                TafReq reqM = new TafReq();
                reqM.Pack = Wup.WupHelper.MakeupPacket<RALVAZA.CheckPhoneBindReq>(req, "userinfoui", "CheckPhoneBind");
                reqM.act = OnReqPhoneBind;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(reqM);
            }
            catch
            {

            }

        }

        private void OnReqPhoneBind(Wup.UniPacket obj)
        {
            try
            {
                // A reply that can't be unpacked gives null and ends the flow silently. Status 1
                // opens the window and reports the click; any other status shows the bind prompt.
                var rsp = Wup.WupHelper.PacketToResp<RALVAZA.CheckPhoneBindRsp>(obj);
                if (rsp == null)
                    return;
                if (rsp.status == 1)
                {
                    OpenVideoWnd();

                    ClickEvent reportMsg = new ClickEvent();
                    reportMsg.sEventKey = "Anchor/HomePage/VideoManagement";
                    reportMsg.sEventDes = "点击/主播侧/主界面/视频管理";
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(reportMsg);
                }
                else
                {
                    ShowNoBindingTips();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 显示无绑定手机的默念
        /// </summary>
        private void ShowNoBindingTips()
        {
            // Shows an OK-only box saying a phone must be bound to use video management, with the
            // OK button offering to bind one now.
            MessageBoxReq msgBoxReq = new MessageBoxReq();
            msgBoxReq.CancelVisible = false;
            msgBoxReq.MsgText = "绑定手机后才可使用视频管理功能哦";
            msgBoxReq.OkContent = "立即绑定手机";

            msgBoxReq.act = new Action<object>((obj) =>
            {
                bool show;
                // Only a payload whose text parses as true ("True" or "true") requests the binding
                // URL. "False", "1" or any other text does nothing, and a null payload throws out
                // of the callback.
                if (Boolean.TryParse(obj.ToString(), out show) && show)
                {
                    GetMobileBindingUrlWithSDK req = new GetMobileBindingUrlWithSDK();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                }
            });

            Zenterix.MessageBus.CommImpl.Impl.PostMessage(msgBoxReq);
        }
        
        private void OpenVideoWnd()
        {
            try
            {
                // Loads and scans the assembly only until the method is found; later calls reuse
                // the cached MethodInfo.
                if (showVideoMethod == null)
                {
                    // The path is built from the application's base folder, not the current
                    // working directory.
                    System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Zenterix.VideoManagerWindow.dll"));
                    foreach (var t in asm.GetTypes())
                    {
                        // Matches the simple type name in any namespace and takes the first match.
                        if (t.Name == "VideoManagerWndImpl")
                        {
                            // GetMethod(string) finds a public method by name; if the name is
                            // overloaded it throws AmbiguousMatchException, which lands in the
                            // catch.
                            showVideoMethod = t.GetMethod("ShowVideoWnd");
                            break;
                        }
                    }
                }

                // Invoking with a null target and no arguments requires ShowVideoWnd to be static
                // and parameterless. When no type matched, the null check skips the call.
                showVideoMethod?.Invoke(null, null);
            }
            catch
            {

            }
        }
        #endregion
    }
}
