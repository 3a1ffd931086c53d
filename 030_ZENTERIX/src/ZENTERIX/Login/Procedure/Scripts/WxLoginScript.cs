/*
 * COM-visible getCodeByWeiXin entry that passes the code to OnGetCode; callers bind to this exact
 * name.
 */
using System.Runtime.InteropServices;

namespace Zenterix.Login.Procedure.Scripts
{
    [ComVisible(true)]
    public class WxLoginScript : WebLoginScriptEvent
    {
        public void getCodeByWeiXin(string code)
        {
            OnGetCode(code);
        }
    }
}
