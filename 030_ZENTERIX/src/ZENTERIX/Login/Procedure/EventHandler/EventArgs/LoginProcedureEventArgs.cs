using Zenterix.Login.Model;
using Zenterix.Login.Session;

namespace Zenterix.Login.Procedure.EventHandler.EventArgs
{
    /// <summary>
    /// A callback of the login kit as the login handlers get it: the session it belongs to, and
    /// Handled, which a handler sets to keep the handlers after it from seeing it.
    /// </summary>
    public class LoginProcedureEventArgs : System.EventArgs
    {
        public LoginSession LoginSession { get; set; }
        public bool Handled { get; set; }
    }

    public class DescriptionEventArgs : LoginProcedureEventArgs
    {
        public string LoginType { get; set; } = "";
        public string Description { get; set; } = "";
    }

    /// <summary>Further verification asked for (Action, Strategy), with its text and page.</summary>
    public class JumpUrlArgs : LoginProcedureEventArgs
    {
        public int Action { get; set; }
        public int Strategy { get; set; }
        public string Description { get; set; } = "";
        public string Url { get; set; } = "";
    }

    /// <summary>An upstream SMS asked for before the login goes on.</summary>
    public class SmsUpArgs : JumpUrlArgs
    {
    }

    public class SendSmsJumpUrl : LoginProcedureEventArgs
    {
        public string LoginType { get; set; } = "";
        public string Url { get; set; } = "";
    }

    public class VerifyFailedArgs : LoginProcedureEventArgs
    {
        public string Uid { get; set; } = "";
        public string Description { get; set; } = "";
    }

    public class CallKickOffArgs : LoginProcedureEventArgs
    {
        public string Uid { get; set; } = "";
        public int Type { get; set; }
        public string TipText { get; set; } = "";
    }

    public class AnonymousLoginFinishArgs : LoginProcedureEventArgs
    {
        public string Uid { get; set; } = "";
    }

    /// <summary>Where a mobile number is registered: Action is 0 when it is registered nowhere.</summary>
    public class CheckMobileRegResultArgs : LoginProcedureEventArgs
    {
        public int Code { get; set; }
        public int Action { get; set; }
        public bool IsUnRegisteredPhone => Code == 0 && Action == 0;
    }

    public class ThirdLoginInfo
    {
        public string NickName { get; set; } = "";
        public string Gender { get; set; } = "";
        public string LogoUrl { get; set; } = "";
    }

    public class CallLoginSuccessArgs : LoginProcedureEventArgs
    {
        public long Uid { get; set; }
        public string LoginType { get; set; } = "";
        /// <summary>The window the login was started from.</summary>
        public LoginType SourceLoginType { get; set; }
        public string Passport { get; set; } = "";
        public string Description { get; set; } = "";
        public int Action { get; set; }
        public string YyId { get; set; } = "";
        public int TokenType { get; set; }
        public string Token { get; set; } = "";
        public ThirdLoginInfo ThirdInfo { get; set; }
    }
}
