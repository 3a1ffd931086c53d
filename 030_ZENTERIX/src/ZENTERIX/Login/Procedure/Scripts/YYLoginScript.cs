/*
 * COM-visible getCodeByYY entry that passes the code to OnGetCode; callers bind to this exact
 * name.
 */
using System.Runtime.InteropServices;

namespace Zenterix.Login.Procedure.Scripts
{
    [ComVisible(true)]
    public class YYLoginScript : WebLoginScriptEvent
    {
        public void getCodeByYY(string code)
        {
            OnGetCode(code);
        }
    }
}
