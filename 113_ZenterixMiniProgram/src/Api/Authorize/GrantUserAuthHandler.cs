/*
 * Adapts the IGrantUserAuthHandler events to three delegates given at construction: one for
 * success, one for coded errors with a message and one for exceptions. Any of them may be null, in
 * which case that event is dropped.
 */
using System;

namespace Zenterix.MiniProgram.Api.Authorize
{
    internal class GrantUserAuthHandler : IGrantUserAuthHandler
    {
        private readonly Action _actAuthorized;
        private readonly Action<ApiErrorCode, string> _actError;
        private readonly Action<Exception> _actException;

        public GrantUserAuthHandler(Action act, Action<ApiErrorCode, string> actError, Action<Exception> actException)
        {
            _actAuthorized = act;
            _actError = actError;
            _actException = actException;
        }

        public void OnUserAuthorized()
        {
            _actAuthorized?.Invoke();
        }

        public void OnUserDeniedAuth()
        {
            OnGrantError(ApiErrorCode.UserDeniedAuth, "用户没有授权");
        }

        public void OnUserCanceledLogin()
        {
            OnGrantError(ApiErrorCode.UserCanceledLogin, "用户取消登录");
        }

        public void OnUserLoginFailed()
        {
            // A failed login is reported with the same UserCanceledLogin code as a cancel; only
            // the message differs.
            OnGrantError(ApiErrorCode.UserCanceledLogin, "用户登录失败");
        }

        private void OnGrantError(ApiErrorCode errorCode, string message)
        {
            _actError?.Invoke(errorCode, message);
        }

        public void OnHandleException(Exception exception)
        {
            _actException?.Invoke(exception);
        }

        public void OnUserAuthorizeFailed(string errorMessage)
        {
            // A failed authorization call is reported as InternalFailure with the caller's
            // message.
            _actError?.Invoke(ApiErrorCode.InternalFailure, errorMessage);
        }
    }
}
