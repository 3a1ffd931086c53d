/*
 * Web login window pairing WxLoginScript with WeiXinLoginProcedure; the constructor only sets
 * LoginUrl.
 */
using Zenterix.Login.Procedure.Scripts;

namespace Zenterix.Login.Procedure.Windows
{
    // ReSharper disable once InconsistentNaming
    internal class WxLoginWindow : WebLoginWindow<WxLoginScript, WeiXinLoginProcedure>
    {
        public WxLoginWindow()
        {
            LoginUrl = "https://events.example/pcThirdLogin/weixinLogin/index.html";
        }
    }
}
