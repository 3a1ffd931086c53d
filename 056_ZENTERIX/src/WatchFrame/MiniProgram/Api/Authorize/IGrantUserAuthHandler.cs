/*
 * Callbacks that report the outcome of granting user authorization: granted, denied, canceled,
 * failed or thrown.
 */
using System;

namespace Zenterix.WatchFrame.MiniProgram.Api.Authorize
{
  internal interface IGrantUserAuthHandler
  {
    void OnUserAuthorized();

    void OnUserDeniedAuth();

    void OnUserCanceledLogin();

    void OnUserLoginFailed();

    void OnHandleException(Exception exception);

    void OnUserAuthorizeFailed(string errorMessage);
  }
}
