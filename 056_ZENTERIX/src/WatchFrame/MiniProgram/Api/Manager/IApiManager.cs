/*
 * Keeps the set of api invokers, takes ApiProperty calls through InvokeApi, and provides the
 * shared user authorization.
 */
using Zenterix.WatchFrame.MiniProgram.Api.Authorize;
using Zenterix.WatchFrame.MiniProgram.Api.Model;

namespace Zenterix.WatchFrame.MiniProgram.Api.Manager
{
  internal interface IApiManager
  {
    void AddApiInvoker(IApiInvoker apiInvoker);

    void RemoveApiInvoker(IApiInvoker apiInvoker);

    bool InvokeApi(ApiProperty apiProperty);

    IUserAuthorization GetUserAuthorization();
  }
}
