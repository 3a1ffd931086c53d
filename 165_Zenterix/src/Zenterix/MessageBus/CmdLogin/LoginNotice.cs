namespace Zenterix.MessageBus.CmdLogin
{
    /// <summary>
    /// LoginType defaults to kLoginTypeSuccessed (0), so a notice sent without setting it reads as
    /// a success.
    /// </summary>
    public class LoginNotice
    {
        //登录信息
        public LoginNoticeType LoginType { get; set; }

        /// <summary>
        /// 登录类型
        /// </summary>
        public enum LoginNoticeType
        {
            /// <summary>
            /// 登录且确认登录成功
            /// </summary>
            kLoginTypeSuccessed = 0,

            /// <summary>
            /// 确认登录失败
            /// </summary>
            kLoginTypeFailed = 1,

            /// <summary>
            /// 退出
            /// </summary>
            kLoginTypeOut = 2,
            ennLoginNoticeLogout = kLoginTypeOut,
            ennLoginNoticeKickoff = 3,
            // The names the boat lotto (179) reads them under.
            NT_LOGIN = kLoginTypeSuccessed,
            NT_UNLOGIN = kLoginTypeOut,
            // The TV pane's (090) names.
            LOGIN_SUCC = kLoginTypeSuccessed,
            LOGOUT = kLoginTypeOut,
            // The quiz pane's (092) names.
            LoginInSuccess = kLoginTypeSuccessed,
            LoginOut = kLoginTypeOut,
            // The names the express lottery (180) and the box pane (057) read them under.
            LoginSuccess = kLoginTypeSuccessed,
            Logout = kLoginTypeOut,
            // The box pane (057) reads the logout as FromServerLogout.
            FromServerLogout = kLoginTypeOut,
            // The week-star view model's (127) names.
            SSUCCESS = kLoginTypeSuccessed,
            LOGGINGOUT = kLoginTypeOut,
            // The information pane's (099) names.
            Login = kLoginTypeSuccessed,
            LogOut = kLoginTypeOut,
            // The navigation pane's (025) names.
            LOGIN_NOTICE_ACCOUNT_LOGIN = kLoginTypeSuccessed,
            LOGIN_NOTICE_ACCOUNT_LOGOUT = kLoginTypeOut,
            // The companion room's order bubble (159) reacts to a login under these names.
            Create = kLoginTypeSuccessed,
            ReLogined = kLoginTypeSuccessed
        }

        /// <summary>
        /// lUid and iTokenType default to 0, while the strings below default to empty.
        /// </summary>
        public long lUid { get; set; }

        public int iTokenType { get; set; }

        public string LoginFrom { get; set; } = "";

        public string sToken { get; set; } = "";

        public string Description { get; set; } = "";

        public string Passport { get; set; } = "";

        public bool AutoLogin { get; set; }
    }
}
