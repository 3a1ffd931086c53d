/*
 * Script object whose getCodeByQQ, called by the page, hands the received code to the base class's
 * OnGetCode.
 */
using System.Runtime.InteropServices;

namespace Zenterix.Login.Procedure.Scripts
{
    // JS脚本调用的本地函数
    [ComVisible(true)]
    // ReSharper disable once InconsistentNaming
    public class QQLoginScript : WebLoginScriptEvent
    {
        public void getCodeByQQ(string code)
        {
            OnGetCode(code);
        }
    }
}
