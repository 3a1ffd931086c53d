/*
 * Bridge that passes a received login code to GetCodeHandler, marked ComVisible so COM clients can
 * call it; when no handler is set, the code is dropped.
 */
using System.Runtime.InteropServices;
using Zenterix.Login.Views;

namespace Zenterix.Login.Procedure.Scripts
{
    [ComVisible(true)]
    public class WebLoginScriptEvent
    {
        public ThirdLoginWindow LoginWindow { get; set; }

        internal IWebLoginGetCodeHandler GetCodeHandler { get; set; }

        public void OnGetCode(string code)
        {
            GetCodeHandler?.OnGetCode(code);
        }
    }
}
