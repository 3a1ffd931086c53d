/*
 * Adapts the grant-result interface to three delegates supplied at construction: one for success,
 * one for coded errors with a message, and one for exceptions. Each interface method forwards to
 * the matching delegate and does nothing when that delegate is null.
 */
using System;
using Zenterix.WatchFrame.MiniProgram.Api.Model;

namespace Zenterix.WatchFrame.MiniProgram.Api.Authorize
{
    class GrantUserAuthHandler : IGrantUserAuthHandler
    {
        private readonly Action _actAuthorized;
        private readonly Action<ApiErrorCode, string> _actError;
        private readonly Action<Exception> _actException;

        public GrantUserAuthHandler(Action act, Action<ApiErrorCode, string> actError, Action<Exception> actException)
        {
            this._actAuthorized = act;
            this._actError = actError;
            this._actException = actException;
        }

        #region IGrantUserAuthHandler接口实现

        public void OnUserAuthorized()
        {
            if (this._actAuthorized != null) this._actAuthorized();
        }

        public void OnUserDeniedAuth()
        {
            // Denial, cancelled login and failed login all go through OnGrantError, so they reach
            // the same error delegate and differ only in code and message.
            OnGrantError(ApiErrorCode.UserDeniedAuth, "用户没有授权");
        }

        public void OnUserCanceledLogin()
        {
            OnGrantError(ApiErrorCode.UserCanceledLogin, "用户取消登录");
        }

        public void OnUserLoginFailed()
        {
            OnGrantError(ApiErrorCode.UserCanceledLogin, "用户登录失败");
        }

        private void OnGrantError(ApiErrorCode errorCode, string message)
        {
            if (this._actError != null) this._actError(errorCode, message);
        }

        public void OnHandleException(Exception exception)
        {
            if (this._actException != null) this._actException(exception);
        }

        /// <summary>
        /// An authorization failure carries the caller's own message under the internal-failure
        /// code.
        /// </summary>
        public void OnUserAuthorizeFailed(string errorMessage)
        {
            if (this._actError != null) this._actError(ApiErrorCode.InternalFailure, errorMessage);
        }

        #endregion
    }
}
