/*
 * Result callbacks for success, an error with a message only, an error with a code, or an error
 * message with its exception.
 */
using System;

namespace SynoTec.MiniProgram.Util
{
    public interface IErrorHandler
    {
        void OnSuccess();

        void OnError(String errorMessage);

        void OnErrorEx(int errorCode,string errorMessage);

        void OnException(String errorMessage, System.Exception exception);
    }
}
