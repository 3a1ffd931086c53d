using Zenterix.Login.Procedure;

namespace Zenterix.Login.Views
{
    public partial class SmsCodeWnd
    {
        /// <summary>The procedure that showed the window (ShowGetSmsCodeWindowProcedure).</summary>
        internal ILoginProcedure LoginProcedure { get; set; }
    }
}
