namespace Zenterix.Login.Procedure.Scripts
{
    /// <summary>
    /// Receives the GetCodeAuthCode obtained from web sign-in and hands it back to the login flow.
    /// </summary>
    interface IWebLoginGetCodeHandler
    {
        /// <summary>
        /// 收到GetCodeAuthCode
        /// </summary>
        /// <param name="accessCode">GetCodeAuthCode</param>
        void OnGetCode(string accessCode);
    }
}
