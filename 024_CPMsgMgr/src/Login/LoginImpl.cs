/*
 * Wraps the login proxy service in a lazily created singleton that starts it up, forwards login,
 * logout and one-time-password calls, and turns its callbacks into local state and events.
 * LoginInitAsync must run first, since it subscribes the four proxy callbacks and may start an
 * automatic login. A success callback stores the uid in m_lUid and in the shared user info and
 * saves a login record. It then raises EventLoginSuccess and the one-shot EventOption on the UI
 * thread and closes the login window. A logout callback resets m_lUid to 0, which makes IsLogined
 * false, and raises EventLogout with the previous uid.
 */
using System;
using System.Collections.Generic;
using BelvaTra.LoginProxy;

using CP.MsgMgr.Login.UI;
using CP.MsgMgr.Login.LocalStorage;

using System.Windows;
using System.Windows.Controls;
using System.Reflection;

namespace CP.MsgMgr.Login
{
    public class LoginImpl
    {
        public static LoginImpl Instance => _impl.Value;
        private static Lazy<LoginImpl> _impl = new Lazy<LoginImpl>(() => { return new LoginImpl(); });

        private bool m_bAutoLogin;

        /// <summary>
        /// Zero means nobody is logged in: IsLogined and ShowLoginWnd test for it, and OnCallLogout
        /// writes it back.
        /// </summary>
        public long m_lUid { get; set; } = 0;
        public long m_lAnonymous { get; set; } = 0;

        public event Action<long> EventLoginSuccess;
        public event Action<long> EventLogout;
        public event Action EventOption;

        /// <summary>
        /// Callers cannot await this async void method, and the catch swallows every failure, so a
        /// failed InitAsync leaves no callbacks subscribed and starts no auto-login.
        /// </summary>
        public async void LoginInitAsync()
        {
            try
            {
                string _sVersion = Assembly.GetExecutingAssembly().GetName().Version?.ToString();
                string sAppId = "<APP_ID>";
                string sAppKey = "<APP_KEY>";
                // Handlers are attached only after InitAsync completes, and each further call of
                // this method attaches them once more.
                await LoginProxyService.Instance.InitAsync(_sVersion, sAppId, sAppKey, true, MsgServer.Instance.bTestEnv);
                LoginProxyService.Instance.OnCallSuccess += OnCallSuccess;
                LoginProxyService.Instance.OnCallFailed += OnCallFailed;
                LoginProxyService.Instance.OnCallLogout += OnCallLogout;
                LoginProxyService.Instance.OnCallAnonymous += OnCallAnonymous;

                //init
                LoadConfig();
                if (m_bAutoLogin)
                {
                    SendCreditLoginReq(LocalLoginSettings.Instance.AutoLoginUid, LocalLoginSettings.Instance.LoginType);
                }
            }
            catch
            {

            }
        }

        public bool IsLogined()
        {
            return m_lUid != 0;
        }

        /// <summary>
        /// Does nothing when already logged in. The window is built on the UI dispatcher, and only
        /// one exists at a time because m_loginWnd stays set until its Closed handler clears it; a
        /// repeat call while it is open shows nothing new.
        /// </summary>
        public void ShowLoginWnd(Window parent)
        {
            if (!IsLogined())
            {
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        if (m_loginWnd == null)
                        {
                            m_loginWnd = new LoginWnd();
                            m_loginWnd.Owner = parent;
                            m_loginWnd.Closed += LoginWnd_Closed;
                            LoginProxyService.Instance.SetLoginWndData(m_loginWnd, "提示2");
                            m_loginWnd.Show();
                        }
                    }
                    catch
                    {
                    }
                });
            }
        }

        /// <summary>
        /// m_lUid is left untouched here; it is reset only when OnCallLogout runs.
        /// </summary>
        public void Logout()
        {
            try
            {
                LoginProxyService.Instance.Logout();
                LocalLoginSettings.Instance.Reset();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 用户uid/账号登录
        /// </summary>
        /// <param name="uid">用户uid或者账号</param>
        /// <param name="loginType">登录类型</param>
        public void SendCreditLoginReq(ulong uid, string loginType)
        {
            try
            {
                // The call's return value is not used; success and failure are handled in the
                // callbacks subscribed in LoginInitAsync.
                LoginProxyService.Instance.LoginCreditAsync(uid, loginType);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取用于做防绕过验证的一次性密码
        /// </summary>
        /// <returns></returns>
        public KeyValuePair<int, string> GetOTP()
        {
            KeyValuePair<int, string> kvRet = new KeyValuePair<int, string>();
            try
            {
                int iRet = 0;
                string sValue = "";
                // The proxy fills both values through ref; if it throws, the default pair (0,
                // null) is returned instead.
                LoginProxyService.Instance.GetOTP(ref iRet, ref sValue);
                kvRet = new KeyValuePair<int, string>(iRet, sValue);
            }
            catch
            {

            }
            return kvRet;
        }

        public string m_sAccount { get; set; } = "";
        public string m_sPassword { get; set; } = "";

        LoginWnd m_loginWnd = null;

        private void LoginWnd_Closed(object? sender, EventArgs e)
        {
            try
            {
                m_loginWnd = null;
                // Clearing every EventOption subscriber makes it a one-shot action for this
                // window: it either runs on success or is dropped when the window closes.
                EventOption = null;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the login state from before the call, so false means a login window may just
        /// have been requested, not that a login failed.
        /// </summary>
        public bool CheckAndShow(Window parent)
        {
            bool ret = IsLogined();
            try
            {
                ShowLoginWnd(parent);
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Both the base URL and the comma-separated domain list are URL-encoded before the proxy
        /// sees them; any exception yields an empty string.
        /// </summary>
        public string GetWebTokenUri(string baseUrl)
        {
            string sUrl = System.Web.HttpUtility.UrlEncode(baseUrl);
            string sDomain = System.Web.HttpUtility.UrlEncode("login1.example,login2.example,login3.example,login4.example");
            try
            {
                return LoginProxyService.Instance.GetWebTokenUrl(sUrl, "<APP_ID>", sDomain);
            }
            catch (Exception)
            {
                return "";
            }
        }

        private void LoadConfig()
        {
            try
            {
                m_bAutoLogin = LocalLoginSettings.Instance.CanAutoLogin();
            }
            catch
            {

            }
        }

        private void OnCallAnonymous(long uid)
        {
            try
            {
                m_lAnonymous = uid;
            }
            catch
            {

            }
        }

        /// <summary>
        /// The window may only be touched on its own thread, so the text goes through the UI
        /// dispatcher; nothing happens when no login window is open.
        /// </summary>
        private void OnCallFailed(string sLoginType, string sDesc)
        {
            try
            {
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        m_loginWnd?.SetWarningDesc(sDesc);
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }

        private void OnCallSuccess(string sType, string sUid, string sPassport, string sZenterixId)
        {
            try
            {
                //记录uid和用户名
                long uid;
                // The TryParse result is ignored: text that does not parse leaves uid at 0, so
                // IsLogined stays false even though the shared user info is marked logged in.
                long.TryParse(sUid, out uid);
                m_lUid = (long)uid;
                //设置到账
                var userInfo = CenterInfo.Instance.UserInfo;
                userInfo.bLogined = true;
                // lCurUid is read here, before UserIdProp.lUid is overwritten below, so lOldUid
                // captures the previous user's uid.
                userInfo.lOldUid = userInfo.lCurUid;
                userInfo.sPassport = sPassport;
                CenterInfo.Instance.UserIdProp.lUid = m_lUid;
                userInfo.sZenterixId = sZenterixId;

                // The password is kept only when the remember option is on; the account and
                // password are whatever was last assigned to m_sAccount and m_sPassword.
                LocalLoginSettings.Instance.UpdateLoginRecord(m_lUid, sType, new LocalLoginRecord()
                {
                    Password = LocalLoginSettings.Instance.Remember ? m_sPassword : "",
                    UserAccount = m_sAccount,
                });
                // EventOption runs after EventLoginSuccess and before Close, because closing the
                // window clears it.
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        EventLoginSuccess?.Invoke(m_lUid);
                        EventOption?.Invoke();
                        //close login wnd
                        m_loginWnd?.Close();
                    }
                    catch
                    {

                    }
                });

            }
            catch
            {

            }
        }

        /// <summary>
        /// Unlike the success path, EventLogout is raised at once on the callback's own thread,
        /// with the uid that was current before the reset.
        /// </summary>
        private void OnCallLogout()
        {
            try
            {
                long oldUid = m_lUid;
                //设置用户登出
                m_lUid = 0;
                var userInfo = CenterInfo.Instance.UserInfo;
                userInfo.bLogined = false;
                CenterInfo.Instance.UserIdProp.lUid = m_lUid;
                userInfo.sZenterixId = "";
                EventLogout?.Invoke(oldUid);
                BelvaTra.Log.Logging.Impl.Info($"user logout:{oldUid}");
            }
            catch
            {
            }
        }
    }
}
