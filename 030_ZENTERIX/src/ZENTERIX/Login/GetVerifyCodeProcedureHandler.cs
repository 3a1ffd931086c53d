/*
 * Implements ILoginProcedureHandler by forwarding each OnHandleGetVerifyCode call, with its
 * arguments unchanged, to ActOnHandleGetElriliaCode when that delegate is set.
 */
using System;

namespace Zenterix.Login
{
    internal class GetVerifyCodeProcedureHandler:ILoginProcedureHandler
    {
        public Action<string, string> ActOnHandleGetElriliaCode;

        public void OnHandleGetVerifyCode(string authCode, string pageType)
        {
            if (ActOnHandleGetElriliaCode!=null)
            {
                ActOnHandleGetElriliaCode(authCode,pageType);
            }
        }
    }
}
