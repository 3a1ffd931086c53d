/*
 * Adapts IErrorHandler callbacks to a ClientBaseApi. Success goes to OnExecuteFinish with a null
 * payload, and each error path goes to OnExecuteError along with the ApiProperty captured at
 * construction.
 */
using Zenterix.WatchFrame.MiniProgram.Api;
using Zenterix.WatchFrame.MiniProgram.Api.ClientApi;
using Zenterix.WatchFrame.MiniProgram.Api.Model;

namespace Zenterix.WatchFrame.MiniProgram.Util
{
    class ClientBaseApiErrorHandler: IErrorHandler
    {
        private readonly ClientBaseApi _api;
        private readonly ApiProperty _apiProperty;

        public ClientBaseApiErrorHandler(ClientBaseApi api, ApiProperty apiProperty)
        {
            _api = api;
            _apiProperty = apiProperty;
        }

        public void OnSuccess()
        {
             // The null-conditional call turns each callback into a no-op when the handler was
             // built with a null api.
             _api?.OnExecuteFinish(_apiProperty, null);
        }

        public void OnException(string errorMessage, System.Exception exception)
        {
             _api?.OnExecuteError(_apiProperty, ApiErrorCode.InternalFailure, $"{errorMessage} exception=>{exception}");
        }

        public void OnErrorEx(int errorCode, string errorMessage)
        {
             // The int is cast directly to ApiErrorCode. C# enum casts accept values that have no
             // named member, so unknown codes pass through unchanged.
             _api?.OnExecuteError(_apiProperty, (ApiErrorCode)errorCode, errorMessage);
        }

        public void OnError(string errorMessage)
        {
             _api?.OnExecuteError(_apiProperty, ApiErrorCode.InternalFailure, errorMessage);
        }
    }
}
