/*
 * Web login window pairing YYLoginScript with YYLoginProcedure; the constructor only sets
 * LoginUrl.
 */
using Zenterix.Login.Procedure.Scripts;

namespace Zenterix.Login.Procedure.Windows
{
    // ReSharper disable once InconsistentNaming
    internal class YYLoginWindow : WebLoginWindow<YYLoginScript, YYLoginProcedure>
    {
        public YYLoginWindow()
        {
            LoginUrl = "https://www.portal.example/act/thirdLogin/yyLogin/index.html";
        }
    }
}
