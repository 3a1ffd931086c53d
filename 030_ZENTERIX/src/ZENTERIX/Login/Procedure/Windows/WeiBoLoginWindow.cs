/*
 * Web login window pairing WeiboLoginScript with WeiBoLoginProcedure; the constructor only sets
 * LoginUrl.
 */
using Zenterix.Login.Procedure.Scripts;

namespace Zenterix.Login.Procedure.Windows
{
    internal class WeiBoLoginWindow : WebLoginWindow<WeiboLoginScript, WeiBoLoginProcedure>
    {
        public WeiBoLoginWindow()
        {
            LoginUrl = "https://events.example/thirdLogin/weiboLogin/";
        }
    }
}
