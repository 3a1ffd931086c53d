/*
 * Generic third-party login window. A TScript instance is installed as the page's scripting object
 * and reports the access code back here. That closes the window and, for a non-empty code, appends
 * a TProcedure carrying the code to the window's procedure and runs it.
 */
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Procedure.Scripts;
using Zenterix.Login.Procedure.SessionCache;
using Zenterix.Login.Views;

namespace Zenterix.Login.Procedure.Windows
{
    internal class WebLoginWindow<TScript, TProcedure> : ThirdLoginWindow, IWebLoginGetCodeHandler
        where TScript: WebLoginScriptEvent, new()
        where TProcedure : AccessCodeLoginProcedure, new()
    {
        public WebLoginWindow()
        {
            var script = new TScript
            {
                LoginWindow = this,
                GetCodeHandler = this
            };
            ObjectForScripting = script;
        }

        public void OnGetCode(string accessCode)
        {
            // LoginLayout, which opens the window without a procedure, reads the code once it closes.
            ThirdLoginCode = accessCode ?? "";
            CloseWindow();
            HandleAccessCode(accessCode);
        }
        
        /// <summary>
        /// An empty code finishes the window's procedure with an InvalidParam error. With a code
        /// but no procedure, nothing happens beyond the stored ThirdLoginCode.
        /// </summary>
        private void HandleAccessCode(string accessCode)
        {
            if (string.IsNullOrEmpty(accessCode))
            {
                LoginProcedure?.FinishExecute(ProcedureResult.New(FinishReason.Error,
                    InnerErrorParam.New(InnerErrorType.InvalidParam, "Empty Access Code!")));
                return;
            }
            var loginProcedure = LoginProcedure;
            if (loginProcedure == null)
            {
                return;
            }

            var procedure = new TProcedure
            {
                LoginWindow = this,
                AccessCodeParam = new AccessCodeLoginParameters
                {
                    AccessCode = accessCode
                }
            };
            // ExecuteNext pops the procedure's current stack entry and starts the appended login
            // procedure as its next child.
            loginProcedure.AppendProcedure(procedure);
            LoginProcedure?.ExecuteNext();
        }
    }
}
