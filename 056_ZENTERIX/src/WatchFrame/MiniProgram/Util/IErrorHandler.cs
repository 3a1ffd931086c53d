/*
 * Callbacks for an operation's result: success, an error message, an error with a code, or an
 * exception.
 */
using System;

namespace Zenterix.WatchFrame.MiniProgram.Util
{
  public interface IErrorHandler
  {
    void OnSuccess();

    void OnError(string errorMessage);

    void OnErrorEx(int errorCode, string errorMessage);

    void OnException(string errorMessage, Exception exception);
  }
}
