/*
 * Forwards an operation's outcome to a ClientBaseApi, tagging each report with the ApiProperty
 * given at construction. Success calls OnExecuteFinish with null; every failure calls
 * OnExecuteError. Plain messages and exceptions both become InternalFailure. A null api makes
 * every callback do nothing.
 */
using Zenterix.MiniProgram.Api;
using Zenterix.MiniProgram.Api.ClientApi;
using Zenterix.MiniProgram.Api.Model;
using System;

namespace Zenterix.MiniProgram.Util
{
    class ClientBaseApiErrorHandler : IErrorHandler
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
            _api?.OnExecuteFinish(_apiProperty, null);
        }

        public void OnException(string errorMessage, Exception exception)
        {
            _api?.OnExecuteError(_apiProperty, ApiErrorCode.InternalFailure, $"{errorMessage} exception=>{exception}");
        }

        public void OnErrorEx(int errorCode, string errorMessage)
        {
            // The int is cast straight to ApiErrorCode, so a value with no matching member is
            // passed on unchanged.
            _api?.OnExecuteError(_apiProperty, (ApiErrorCode)errorCode, errorMessage);
        }

        public void OnError(string errorMessage)
        {
            _api?.OnExecuteError(_apiProperty, ApiErrorCode.InternalFailure, errorMessage);
        }
    }
}
