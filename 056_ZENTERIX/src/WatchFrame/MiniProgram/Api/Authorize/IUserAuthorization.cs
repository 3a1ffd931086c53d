/*
 * Authorization operations keyed by extUuid; each one reports its result through the supplied
 * callback rather than returning it.
 */
using System;
using ZENTERIX;

namespace Zenterix.WatchFrame.MiniProgram.Api.Authorize
{
  internal interface IUserAuthorization
  {
    void QueryUserAuthInfo(string extUuid, Action<AuthStatus, Exception> act);

    void Authorize(string extUuid, Action<bool> act);

    void UnAuthorize(string extUuid, Action<bool> act);

    void GetJwt(ExtMain extMain, Action<string> act);
  }
}
