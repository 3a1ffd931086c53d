/*
 * Reports an outcome as success, an error message, a coded error, or an exception.
 */
using System;

namespace Zenterix.MiniProgram.Util
{
    public interface IErrorHandler
    {
        void OnSuccess();
        void OnError(string errorMessage);
        void OnErrorEx(int errorCode, string errorMessage);
        void OnException(string errorMessage, Exception exception);
    }
}
