/*
 * Web login window pairing QQLoginScript with QQLoginProcedure; the constructor only sets
 * LoginUrl.
 */
using Zenterix.Login.Procedure.Scripts;

namespace Zenterix.Login.Procedure.Windows
{
    // ReSharper disable once InconsistentNaming
    internal class QQLoginWindow : WebLoginWindow<QQLoginScript, QQLoginProcedure>
    {
        public QQLoginWindow()
        {
            LoginUrl = "https://events.example/thirdLogin/qqLogin/?type=code";
        }
    }
}
