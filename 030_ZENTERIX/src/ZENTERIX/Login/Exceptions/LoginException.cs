using System;

namespace Zenterix.Login.Exceptions
{
    /// <summary>
    /// A login step that ended on an error of the client rather than an answer of the server; it
    /// reaches the session's result handlers as the step's result.
    /// </summary>
    public class LoginException : Exception
    {
        public LoginException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
